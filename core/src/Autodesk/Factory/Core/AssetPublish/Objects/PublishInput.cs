// The product's own publish input (missing from the sources), written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Media;
using Autodesk.Factory.Core.AssetVariant.ViewModels;
using Autodesk.Factory.Core.Data.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishInput
    {
        public string AssetName { get; set; }
        public string SourceComponentFilePath { get; set; }
        public string ComponentFileName { get; set; }
        public Guid FamilyID { get; set; }
        public ImageSource AssetThumbnail { get; set; }
        public AssetType AssetType { get; set; }
        public PublishTargetType PublishTargetType { get; set; }
        /// <summary>
        /// Starts as an empty model, so readers need no null check unless a caller assigns null.
        /// </summary>
        public FactoryAssetInstancePropertyModel InstanceProperties { get; set; } = new FactoryAssetInstancePropertyModel();
        public bool HasSimulationProperties { get; set; }
        /// <summary>
        /// Starts non-null; whether it counts is decided by HasSimulationProperties, which is set
        /// on its own and not derived from this value.
        /// </summary>
        public SimulationProperties SimulationProperty { get; set; } = new SimulationProperties();
        public FactoryLayer LayerProperty { get; set; }
        /// <summary>
        /// Derived rather than stored: true exactly when LayerProperty is set, so clearing the
        /// layer clears this too.
        /// </summary>
        public bool HasLayerProperty => LayerProperty != null;
        public string AssetDescriptorText { get; set; }
        public string AssetExtendedDescriptorText { get; set; }
        /// <summary>
        /// This collection and the four string lists below have no setter and start empty, so
        /// callers fill them in place and any binding keeps the same instance.
        /// </summary>
        public ObservableCollection<VariantViewModel> Variants { get; } = new ObservableCollection<VariantViewModel>();
        public bool HasLandingSurface { get; set; }
        public List<string> DesignViewRepresentations { get; } = new List<string>();
        public List<string> PositionalRepresentations { get; } = new List<string>();
        public List<string> LevelOfDetailRepresentations { get; } = new List<string>();
        public List<string> Sketches { get; } = new List<string>();
        public bool SimplifyFileStructure { get; set; }
        public string SimplifyOptionFilePath { get; set; }
        public string ConnectorClassPath { get; set; }
        public string InstanceEditor { get; set; }
    }
}
