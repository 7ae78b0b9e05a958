
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>How a source station releases parts.</summary>
    public enum ReleaseType
    {
        Normal,
        UponCompletionOfPreviousCycle,
        ReleaseOnSchedule
    }
}
