// The product's own publish setting kind (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetPublish.Objects
{
    public enum Generate2D
    {
        FromView,
        ConstructedFromGeometry,
        Manually
    }
}
