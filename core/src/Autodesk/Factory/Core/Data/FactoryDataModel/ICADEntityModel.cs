
namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>
    /// A data model record kept in step with a CAD entity, identified by that entity's handle.
    /// </summary>
    public interface ICADEntityModel
    {
        long CADEntityHandle { get; set; }

        bool EqualsByDeepComparison(ICADEntityModel other);
    }
}
