using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of the 2D options: whether a 2D representation is published, and the
    /// representation options of PublishOptionControlView. Written back only in ApplyChanges.
    /// </summary>
    public sealed class Publish2DAssetViewModel
    {
        public PublishOptionControlViewModel m_OptionControlViewModel;

        public Publish2DAssetViewModel(PublishContext context)
        {
            PublishContext = context;
            m_OptionControlViewModel = new PublishOptionControlViewModel(context);
            IsPublish2D = context.PublishSettings.IsPublish2D;
        }

        public PublishContext PublishContext { get; private set; }

        public bool IsPublish2D { get; set; }

        public void ApplyChanges()
        {
            PublishContext.PublishSettings.IsPublish2D = IsPublish2D;
        }
    }
}
