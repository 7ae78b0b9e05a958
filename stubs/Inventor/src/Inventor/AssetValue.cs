// Stand-in for the Inventor API: one named value of an asset.
namespace Inventor
{
    public interface AssetValue
    {
        string Name { get; }
    }
}
