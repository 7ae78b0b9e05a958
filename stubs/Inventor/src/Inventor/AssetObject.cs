// Stand-in for the Inventor API: an asset made from a category; an appearance of the stand-in has one
// colour value, "generic_diffuse".
using System.Collections.Generic;

namespace Inventor
{
    internal class AssetObject : Asset
    {
        private readonly Dictionary<string, AssetValue> m_values = new Dictionary<string, AssetValue>();

        public AssetObject(AssetTypeEnum type, string name, string displayName)
        {
            AssetType = type;
            Name = name;
            DisplayName = displayName;
            if (type == AssetTypeEnum.kAssetTypeAppearance)
                m_values.Add("generic_diffuse", new ColorAssetValueObject("generic_diffuse"));
        }

        public string Name { get; }
        public string DisplayName { get; }
        public AssetTypeEnum AssetType { get; }
        public AssetValue this[object Index] => Index is string name && m_values.TryGetValue(name, out AssetValue value) ? value : null;
    }
}
