using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.Factory.Models;

namespace Autodesk.Factory.AutoCAD.Core.DwgResources
{
    /// <summary>Resources of the drawing's models container by their 2D geometry.</summary>
    public static class DwgResourceUtilities
    {
        /// <summary>The resource (searched from the root down) whose 2D representation holds the entity; null when none does.</summary>
        public static ResourceInstance GetResourceInstanceFromGeometryId(ModelsContainer container, ObjectId geometryId)
        {
            return Find(container.RootResourceInstance, geometryId);
        }

        private static ResourceInstance Find(ResourceInstance resource, ObjectId geometryId)
        {
            foreach (var child in resource.ChildInstances)
            {
                if (child.Representation2DData.ObjectIds.Contains(geometryId)) return child;
                var found = Find(child, geometryId);
                if (found != null) return found;
            }
            return null;
        }
    }
}
