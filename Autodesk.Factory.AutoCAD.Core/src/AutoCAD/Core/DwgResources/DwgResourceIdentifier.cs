using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models.API;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    /// <summary>Whether a drawing entity is the geometry of a factory resource.</summary>
    public static class DwgResourceIdentifier
    {
        /// <summary>True when the entity's drawing has a models container and one of its resources shows the entity in 2D.</summary>
        public static bool IsResourceGeometry(ObjectId entityId)
        {
            if (entityId.IsNull || entityId.IsErased || !FactoryDWGModel.HasModelsContainer(entityId.Database)) return false;
            var container = new FactoryDWGModel(entityId.Database, string.Empty).ModelsContainer;
            return DwgResourceUtilities.GetResourceInstanceFromGeometryId(container, entityId) != null;
        }
    }
}
