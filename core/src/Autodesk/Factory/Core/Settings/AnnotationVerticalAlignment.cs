// The product's own annotation placement kinds (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.Settings
{
    public enum AnnotationVerticalAlignment
    {
        Top,
        Middle,
        BottomAndCenter,
        Below
    }
}
