using System;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.ViewModels;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of the publish dialog's General tab: the asset name and where it is published
    /// (the destination view model, which also carries the cloud login hook).
    /// </summary>
    public sealed class PublishGeneralViewModel : IDisposable
    {
        public PublishGeneralViewModel(PublishContext context)
        {
            PublishContext = context;
            AssetName = context.PublishInput.AssetName;
            PublishDestinationViewModel = new PublishDestinationViewModel(context);
        }

        public PublishContext PublishContext { get; private set; }

        public PublishDestinationViewModel PublishDestinationViewModel { get; private set; }

        public string AssetName { get; set; }

        /// <summary>
        /// Writes the asset name and the chosen destination into the publish context.
        /// </summary>
        public void ApplyChanges()
        {
            PublishContext.PublishInput.AssetName = AssetName;
            PublishContext.PublishInput.PublishTargetType = PublishDestinationViewModel.PublishTarget;
            PublishContext.PublishInput.TargetDataSource = PublishDestinationViewModel.TargetDataSource;
            PublishContext.PublishInput.TargetCategoryPath = PublishDestinationViewModel.TargetCategoryPath;
            PublishContext.PublishInput.Shared = PublishDestinationViewModel.Shared;
        }

        public void Dispose()
        {
            PublishDestinationViewModel.Dispose();
        }
    }
}
