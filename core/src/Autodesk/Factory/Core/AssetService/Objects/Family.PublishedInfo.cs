// The product's own asset family (missing from the sources).
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Models;
namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Family
    {
        /// <summary>The family's published version; a placed instance with another version needs an update.</summary>
        public string Version { get; set; }

        public string Name { get; set; }
        public string DisplayName { get; set; }
        public string Thumbnail { get; set; }
        public int SavedByVersionEnum { get; set; }
        public int ConsumableByVersionEnum { get; set; }
        public string InstanceEditor { get; set; }
        public SimulationProperties SimulationProperty { get; set; }
        public FactoryLayer LayerProperty { get; set; }
        public bool HasVariants => Variants.Count > 0;

        /// <summary>Names each variant's 2D block "<family name>_<variant name>" (spaces become underscores).</summary>
        public void GenerateVariantBlockNames()
        {
            foreach (Variant v in Variants)
                v.BlockName = ((Name ?? string.Empty) + "_" + v.VariantName).Replace(' ', '_');
        }
    }
}
