// The product's own annotation settings (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.Settings
{
    public partial class AnnotationSettings
    {
        public static AnnotationSettings CurrentSettings { get; set; } = new AnnotationSettings();

        public string AnnotationFontName { get; set; } = "Arial";
        public double AnnotationFontHeightValue { get; set; } = 2.5;
        public AnnotationVerticalAlignment VerticalAlignment { get; set; } = AnnotationVerticalAlignment.Top;
    }
}
