using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Autodesk.Factory.AutoCAD.Core.DwgResources;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.DwgUtils;
using Xunit;

namespace Factory.Tests.Part002
{
    public class BlockNameTests
    {
        static string Name(Family family, string length, string colour, string variant = null) =>
            AssetUtils.ComposeForBlockName(new AssetInstanceContext
            {
                AssetFamily = family,
                ActiveAssetVariant = variant,
                AssetParameters = new Dictionary<string, string> { { "Length", length }, { "Colour", colour } },
            });

        [Fact]
        public void OnlyKeyParametersFromTheVariantAndTheInstanceChangeTheBlockName()
        {
            var family = new Family { Id = Guid.NewGuid(), VersionOnDisk = "3" };
            family.FamilyParameters = new Collection<InventorParameter>
            {
                new InventorParameter { Name = "Length", Expression = "100", IsKey = true },
                new InventorParameter { Name = "Colour", Expression = "grey" },
            };
            family.Variants.Add(new Variant { VariantName = "Long" });
            family.Variants[0].Parameters["Length"] = "900";

            string name = Name(family, "200", "red");
            Assert.StartsWith("FDS_" + family.Id + "_Asset_", name);
            Assert.Equal(name, Name(family, "200", "blue"));
            Assert.NotEqual(name, Name(family, "300", "red"));
            // Instance values are applied after the variant's, so they win.
            Assert.Equal(name, Name(family, "200", "red", "Long"));
        }
    }
}
