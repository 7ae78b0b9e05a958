// The product's own publish settings (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishSettings
    {
        public string Sketch { get; set; }
        public bool IsPublish2D { get; set; }
        public bool GenerateNWCModel { get; set; }
        /// <summary>The NWC is made by the NWC creator program, by default.</summary>
        public bool UsingCreateNWCModelEXE { get; set; } = true;
        public string DesignViewRepresentation { get; set; }
        public string PositionalRepresentation { get; set; }
        public string LevelOfDetailRepresentation { get; set; }
        public Generate2D Generate2D { get; set; }
        public ThumbnailView ThumbnailView { get; set; }
        public int DrawingViewStyle { get; set; }
    }
}
