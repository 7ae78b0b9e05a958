using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;

namespace Autodesk.Factory.Core.Data.FactoryDataModel
{
    /// <summary>A floor of a layout (stored with the layout's other non-CAD entities).</summary>
    public class FactoryFloor : FactoryEntity
    {
    }
}
