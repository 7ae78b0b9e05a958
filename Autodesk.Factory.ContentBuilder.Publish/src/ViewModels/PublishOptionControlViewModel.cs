using Autodesk.Factory.Core.AssetPublish.Objects;

namespace Autodesk.Factory.ContentBuilder.Publish.ViewModels
{
    /// <summary>
    /// View model of PublishOptionControlView (the 2D representation options: design view,
    /// positional and level-of-detail representations).
    /// </summary>
    public sealed class PublishOptionControlViewModel
    {
        public PublishOptionControlViewModel(PublishContext context)
        {
            PublishContext = context;
        }

        public PublishContext PublishContext { get; private set; }

        /// <summary>
        /// Only assemblies have positional representations; without any, the positional group is
        /// hidden and the dialog that hosts the view shrinks.
        /// </summary>
        public bool HasPositionalRepresentation
        {
            get { return PublishContext.PublishInput.PositionalRepresentations.Count > 0; }
        }
    }
}
