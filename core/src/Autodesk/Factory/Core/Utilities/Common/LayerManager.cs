// The product's own layer helper (missing from the sources), written from parts 003 and 010's calls.
using Inventor;

namespace Autodesk.Factory.Core.Utilities.Common
{
    public static class LayerManager
    {
        /// <summary>The layer an occurrence's factory data names; "0" (the default layer) when none.</summary>
        public static string GetLayerNameFrom(ComponentOccurrence occurrence)
        {
            string layerName = FDM_InventorAPI.FactoryData.GetLayerName(occurrence);
            return string.IsNullOrEmpty(layerName) ? "0" : layerName;
        }
    }
}
