// The product's own asset data service: the family look-up parts 003 calls (missing from the sources).
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public partial class AssetDataService
    {
        /// <summary>
        /// The family of that id: the first family.xml (as FamilySerializer.SaveFamilyToXml
        /// writes it) under the added library folders whose Id matches; null when none does.
        /// </summary>
        public Family SearchResult(Guid familyId)
        {
            foreach (LibraryInfo library in s_libraries.Where(l => Directory.Exists(l.Path)))
            {
                foreach (string file in Directory.GetFiles(library.Path, "family.xml", SearchOption.AllDirectories))
                {
                    XElement root = XElement.Load(file);
                    Guid id;
                    if (!Guid.TryParse((string)root.Attribute("Id"), out id) || id != familyId)
                        continue;
                    return new Family
                    {
                        Id = id,
                        Name = (string)root.Element("Name"),
                        DisplayName = (string)root.Element("DisplayName"),
                        Version = (string)root.Element("Version"),
                        Component = (string)root.Element("Component"),
                        DirectoryPath = Path.GetDirectoryName(file),
                        FilePath = file
                    };
                }
            }
            return null;
        }
    }
}
