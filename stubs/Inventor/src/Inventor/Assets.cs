// Stand-in for the Inventor API: the assets of a document.
using System.Collections;

namespace Inventor
{
    public interface Assets : IEnumerable
    {
        int Count { get; }
        Asset Add(AssetTypeEnum AssetType, string CategoryName, string Name, string DisplayName);
    }
}
