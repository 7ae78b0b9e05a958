using Autodesk.Factory.Core.AssetPublish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of SaveAssetDialog (saving an edited asset): its 3D and 2D options, applied to
    /// the publish context when the dialog is confirmed.
    /// </summary>
    public sealed class SaveDialogViewModel
    {
        public SaveDialogViewModel(PublishContext context, IPublishIO publishIO)
        {
            PublishContext = context;
            PublishIO = publishIO;
            Publish3DAssetViewModel = new Publish3DAssetViewModel(context);
            Publish2DAssetViewModel = new Publish2DAssetViewModel(context);
        }

        public PublishContext PublishContext { get; private set; }

        public IPublishIO PublishIO { get; private set; }

        public Publish3DAssetViewModel Publish3DAssetViewModel { get; private set; }

        public Publish2DAssetViewModel Publish2DAssetViewModel { get; private set; }

        public void ApplyChanges()
        {
            Publish3DAssetViewModel.ApplyChanges();
            Publish2DAssetViewModel.ApplyChanges();
        }
    }
}
