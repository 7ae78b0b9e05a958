namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class Variant
    {
    }
}
