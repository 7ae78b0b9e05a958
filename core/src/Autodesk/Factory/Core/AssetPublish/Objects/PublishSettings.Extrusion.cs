// The product's own publish settings: the extrusion of a drawing-side asset (height and its unit).
namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public partial class PublishSettings
    {
        public double ExtrusionHeight { get; set; }
        public Autodesk.Factory.Core.Utilities.LengthUnit ExtrusionUnit { get; set; }
    }
}
