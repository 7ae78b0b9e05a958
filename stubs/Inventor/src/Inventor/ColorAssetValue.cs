// Stand-in for the Inventor API: a colour value of an asset.
namespace Inventor
{
    public interface ColorAssetValue : AssetValue
    {
        Color Value { get; set; }
    }
}
