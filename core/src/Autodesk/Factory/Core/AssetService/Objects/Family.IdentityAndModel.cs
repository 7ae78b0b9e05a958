using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>The members of the asset family: identity, versions, the
    /// component model, its unit system and its parameters, as Family.xml holds them.</summary>
    public partial class Family
    {
        public Guid Id { get; set; }
        public string SavedByVersion { get; set; }
        public string ConsumableByVersion { get; set; }

        /// <summary>File name of the family's model (part or assembly), relative to the family folder.</summary>
        public string Component { get; set; }

        public UnitType Unit { get; set; }

        /// <summary>Whether the parameters come from the per-unit family files (family.unit.*.xml).</summary>
        public bool LoadUnitSpecificParameters { get; set; }

        public Collection<InventorParameter> FamilyParameters { get; set; } = new Collection<InventorParameter>();

        /// <summary>The family folder (not stored: it is where the file was read).</summary>
        [XmlIgnore]
        public string DirectoryPath { get; set; }

        /// <summary>The Family.xml the family was read from (not stored).</summary>
        [XmlIgnore]
        public string FilePath { get; set; }
    }
}
