using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of the 3D options (Simplify_File_Structure and Generate_NWC_Model check boxes of
    /// Publish3DAssetHorizontalView / Publish3DAssetVerticalView). It starts from the context and
    /// writes back only in ApplyChanges.
    /// </summary>
    public sealed class Publish3DAssetViewModel
    {
        public Publish3DAssetViewModel(PublishContext context)
        {
            PublishContext = context;
            SimplifyFileStructure = context.PublishInput.SimplifyFileStructure;
            GenerateNWCModel = context.PublishSettings.GenerateNWCModel;
        }

        public PublishContext PublishContext { get; private set; }

        public bool SimplifyFileStructure { get; set; }

        public bool GenerateNWCModel { get; set; }

        public void ApplyChanges()
        {
            PublishContext.PublishInput.SimplifyFileStructure = SimplifyFileStructure;
            PublishContext.PublishSettings.GenerateNWCModel = GenerateNWCModel;
        }
    }
}
