using static Autodesk.Factory.Common.Global;

using Inventor;

namespace Autodesk.Factory.Design.AssetInstance
{
    public static partial class InventorAssetChainUtils
    {
        /// <summary>
        /// Gets the document's temporary appearance for the chain color, adding it on first use.
        /// The name is the custom-color prefix plus the color, so one appearance serves each color.
        /// </summary>
        private static Inventor.Asset GetCustomAppearance(AssemblyDocument doc, System.Windows.Media.Color color)
        {
            string name = strCustomColorNamePrefix + color.ToString();
            foreach (Inventor.Asset asset in doc.Assets)
            {
                if (asset.Name == name)
                    return asset;
            }

            Inventor.Asset appearance = doc.Assets.Add(AssetTypeEnum.kAssetTypeAppearance, "Generic", name, name);
            ColorAssetValue diffuse = (ColorAssetValue)appearance["generic_diffuse"];
            diffuse.Value = InventorApplication.TransientObjects.CreateColor(color.R, color.G, color.B);
            return appearance;
        }
    }
}
