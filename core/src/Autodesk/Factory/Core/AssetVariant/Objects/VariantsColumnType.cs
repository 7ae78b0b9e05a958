// The product's own variant table column kinds (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetVariant.Objects
{
    public enum VariantsColumnType
    {
        Parameter,
        CategoryTag,
        MaterialCategory
    }
}
