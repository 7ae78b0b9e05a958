using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Utility;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    /// <summary>
    /// The families of the local asset library folders: each subfolder holding a Family.xml is a
    /// family. Folders are read when added and again on Refresh.
    /// </summary>
    public class AssetDataSources
    {
        private readonly List<string> m_folders = new List<string>();
        private readonly Dictionary<Guid, Family> m_families = new Dictionary<Guid, Family>();

        public IEnumerable<Family> Families => m_families.Values;

        public void AddLibraryFolder(string folder)
        {
            if (!m_folders.Contains(folder, StringComparer.OrdinalIgnoreCase)) m_folders.Add(folder);
            Read(folder);
        }

        public void Refresh()
        {
            m_families.Clear();
            foreach (var folder in m_folders) Read(folder);
        }

        private void Read(string folder)
        {
            if (!Directory.Exists(folder)) return;
            foreach (var xml in Directory.GetFiles(folder, "Family.xml", SearchOption.AllDirectories))
            {
                var family = FamilySerializer.LoadFromFamilyXml(xml);
                if (family != null && !m_families.ContainsKey(family.Id)) m_families.Add(family.Id, family);
            }
        }

        /// <summary>The family with that id, or null.</summary>
        public Family GetFamilyById(Guid familyId) => m_families.TryGetValue(familyId, out var family) ? family : null;
    }
}
