// The product's own property kinds (missing from the sources), written from its callers.

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public enum CustomDataType { Text, Number, Boolean, Date }
}
