// The product's own publish context: what the publish command and the drawing-side publish use (a
// context made before its target is known, edit mode, variant progress and failures, a fresh
// temporary folder per run, and the scripted publish).
using System;
using System.IO;
using System.Xml.Linq;

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishContext
    {
        /// <summary>A context whose library is the target category folder of its input.</summary>
        public PublishContext() : this(null)
        {
        }

        /// <summary>Saving an asset that is edited, rather than publishing a new one.</summary>
        public bool InEditMode { get; set; }

        /// <summary>Reports that one more variant is done.</summary>
        public Action UpdateVariantProgress { get; set; }

        /// <summary>Raised with the variants that failed; a handler may cancel the publish.</summary>
        public event EventHandler<VariantGenerationErrorArgs> VariantGenerationErrors;

        internal void OnVariantGenerationErrors(VariantGenerationErrorArgs args) => VariantGenerationErrors?.Invoke(this, args);

        /// <summary>A new, empty temporary folder for this run (a cancelled run leaves the old one).</summary>
        public void GenerateTempPublishDirectory()
        {
            TemporaryPublishDirectory = Path.Combine(Path.GetTempPath(), "FactoryPublish", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(TemporaryPublishDirectory);
        }

        /// <summary>Takes the values a publish script names; the others keep what the document gave.</summary>
        public void ReadFromScript(string xmlScript)
        {
            XElement root = XElement.Parse(xmlScript);
            string Value(string name) => root.Element(name)?.Value;
            if (Value("AssetName") != null) PublishInput.AssetName = Value("AssetName");
            if (Value("TargetCategoryPath") != null) PublishInput.TargetCategoryPath = Value("TargetCategoryPath");
            if (Value("PublishTargetType") != null) PublishInput.PublishTargetType = (PublishTargetType)Enum.Parse(typeof(PublishTargetType), Value("PublishTargetType"));
            if (Value("Shared") != null) PublishInput.Shared = bool.Parse(Value("Shared"));
            if (Value("SimplifyFileStructure") != null) PublishInput.SimplifyFileStructure = bool.Parse(Value("SimplifyFileStructure"));
            if (Value("ConnectorClassPath") != null) PublishInput.ConnectorClassPath = Value("ConnectorClassPath");
            if (Value("IsPublish2D") != null) PublishSettings.IsPublish2D = bool.Parse(Value("IsPublish2D"));
            if (Value("GenerateNWCModel") != null) PublishSettings.GenerateNWCModel = bool.Parse(Value("GenerateNWCModel"));
        }

        /// <summary>The publish choices as a script that ReadFromScript takes back.</summary>
        public string WriteToScript()
        {
            return new XElement("PublishScript",
                new XElement("AssetName", PublishInput.AssetName ?? string.Empty),
                new XElement("TargetCategoryPath", PublishInput.TargetCategoryPath ?? string.Empty),
                new XElement("PublishTargetType", PublishInput.PublishTargetType),
                new XElement("Shared", PublishInput.Shared),
                new XElement("SimplifyFileStructure", PublishInput.SimplifyFileStructure),
                new XElement("ConnectorClassPath", PublishInput.ConnectorClassPath ?? string.Empty),
                new XElement("IsPublish2D", PublishSettings.IsPublish2D),
                new XElement("GenerateNWCModel", PublishSettings.GenerateNWCModel)).ToString();
        }
    }
}
