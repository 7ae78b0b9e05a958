using System;
using Autodesk.Factory.ContentBuilder.Publish.IO;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Inventor;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of PublishAssetDialog: the General, 3D and 2D tabs over one publish context.
    /// OnExecute runs the publish through the Inventor publish IO.
    /// </summary>
    public sealed class PublishDialogViewModel : IDisposable
    {
        public PublishDialogViewModel(Document document, PublishContext context, InventorPublishIO publishIO)
        {
            Document = document;
            PublishContext = context;
            PublishIO = publishIO;
            PublishGeneralViewModel = new PublishGeneralViewModel(context);
            Publish3DAssetViewModel = new Publish3DAssetViewModel(context);
            Publish2DAssetViewModel = new Publish2DAssetViewModel(context);
        }

        public Document Document { get; private set; }

        public PublishContext PublishContext { get; private set; }

        public InventorPublishIO PublishIO { get; private set; }

        public PublishGeneralViewModel PublishGeneralViewModel { get; private set; }

        public Publish3DAssetViewModel Publish3DAssetViewModel { get; private set; }

        public Publish2DAssetViewModel Publish2DAssetViewModel { get; private set; }

        /// <summary>
        /// Writes the dialog's choices into the publish context (OK of the dialog).
        /// </summary>
        public void ApplyChanges()
        {
            PublishGeneralViewModel.ApplyChanges();
            Publish3DAssetViewModel.ApplyChanges();
            Publish2DAssetViewModel.ApplyChanges();
        }

        /// <summary>
        /// Publishes the asset as the context describes it; the steps (checks, simplify or copy,
        /// DWF, DWG, NWC, info files, copy to the target) and their progress reports are in
        /// IInventorPublishIO.Write.
        /// </summary>
        public void OnExecute()
        {
            PublishIO.Write(PublishContext);
        }

        public void Dispose()
        {
            PublishGeneralViewModel.Dispose();
        }
    }
}
