// Stand-in for the Inventor API: a document's assets (kept in memory only).
using System;
using System.Collections;
using System.Collections.Generic;

namespace Inventor
{
    internal class AssetsObject : Assets
    {
        private readonly List<Asset> m_assets = new List<Asset>();

        public int Count => m_assets.Count;

        public Asset Add(AssetTypeEnum AssetType, string CategoryName, string Name, string DisplayName)
        {
            if (m_assets.Exists(a => a.Name == Name))
                throw new ArgumentException("The document already has an asset named " + Name + ".");
            // CategoryName is ignored here, whereas Inventor builds the new asset from that
            // category.
            var asset = new AssetObject(AssetType, Name, DisplayName);
            m_assets.Add(asset);
            return asset;
        }

        public IEnumerator GetEnumerator() => m_assets.GetEnumerator();
    }
}
