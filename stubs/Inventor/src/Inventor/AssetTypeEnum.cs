// Stand-in for the Inventor API: kinds of document assets.
namespace Inventor
{
    public enum AssetTypeEnum
    {
        kAssetTypeAppearance = 1,
        kAssetTypeMaterial = 2
    }
}
