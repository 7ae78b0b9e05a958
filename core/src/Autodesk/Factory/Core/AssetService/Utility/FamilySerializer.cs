// The product's own family file writer (missing from the sources), written from its callers.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    /// <summary>Writes a family's description (family.xml): ids, names, files, versions, variants.</summary>
    public static class FamilySerializer
    {
        public static void SaveFamilyToXml(Family family, string filePath)
        {
            var root = new XElement("Family",
                new XAttribute("Id", family.Id),
                new XElement("Name", family.Name ?? string.Empty),
                new XElement("DisplayName", family.DisplayName ?? string.Empty),
                new XElement("Version", family.Version ?? string.Empty),
                new XElement("Thumbnail", family.Thumbnail ?? string.Empty),
                new XElement("Component", family.Component ?? string.Empty),
                new XElement("Unit", family.Unit),
                new XElement("SavedByVersion", family.SavedByVersionEnum),
                new XElement("ConsumableByVersion", family.ConsumableByVersionEnum),
                new XElement("InstanceEditor", family.InstanceEditor ?? string.Empty),
                new XElement("Variants", family.Variants.Select(v => new XElement("Variant",
                    new XAttribute("Name", v.VariantName ?? string.Empty),
                    v.Parameters.Select(p => new XElement("Parameter", new XAttribute("Name", p.Key), Convert.ToString(p.Value, CultureInfo.InvariantCulture)))))));
            root.Save(filePath);
        }
    }
}
