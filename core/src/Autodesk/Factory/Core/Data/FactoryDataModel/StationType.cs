
/*
 * Lists the kinds of process station; no member has an explicit value, so ZeroOperation is 0 and
 * each later member counts up by one.
 */
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>The kind of a process station.</summary>
    public enum StationType
    {
        ZeroOperation,
        SourceStation,
        ProcessStation,
        AssyStation,
        MeldingStation,
        QualityStation,
        ManualStation,
        StorageStation,
        SubNetworkStation,
        Operator,
        Move,
        Parent
    }
}
