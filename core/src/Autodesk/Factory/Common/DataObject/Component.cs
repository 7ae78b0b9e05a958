// The product's own component data (missing from the sources), from its callers: marks a part made
// outside the asset builder as a factory asset document, and gives it a landing surface. Both are kept
// in the document's publish property set, where the publish utilities read them ("LandingSurface").
using System;
using System.Linq;

namespace Autodesk.Factory.Common.DataObject
{
    public static partial class Component
    {
        public const string PublishPropertySetName = "Factory Asset Publish";

        /// <summary>Marks the document as a factory asset made by the add-in with this client id.</summary>
        public static void MakeFactoryAssetDocument(Inventor.InventorServerObject server, Inventor.Document document, string addInClientId)
        {
            SetValue(document, "FactoryAsset", addInClientId);
        }

        /// <summary>The asset lands on its base (XY) plane.</summary>
        public static void AddLandingSurfaceToDocument(Inventor.InventorServerObject server, Inventor.Document document, string addInClientId)
        {
            SetValue(document, "LandingSurface", "XY Plane");
        }

        private static void SetValue(Inventor.Document document, string name, string value)
        {
            Inventor.PropertySet set = document.PropertySets.Cast<Inventor.PropertySet>().FirstOrDefault(s => s.Name == PublishPropertySetName)
                ?? document.PropertySets.Add(PublishPropertySetName);
            Inventor.Property property = set.Cast<Inventor.Property>().FirstOrDefault(p => p.Name == name);
            if (property != null)
                property.Value = value;
            else
                set.Add(value, name);
        }
    }
}
