// Stand-in for the Inventor API: an appearance or material of a document.
namespace Inventor
{
    public interface Asset
    {
        string Name { get; }
        string DisplayName { get; }
        AssetTypeEnum AssetType { get; }
        AssetValue this[object Index] { get; }
    }
}
