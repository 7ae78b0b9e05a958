// The product's own asset category (missing from the sources), written from its callers: a folder of
// a library; its family folders (those holding a Family.xml) and its sub-categories (the others).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Utility;

namespace Autodesk.Factory.Core.AssetService.Objects
{
    public class Category
    {
        public Category(string directoryPath)
        {
            DirectoryPath = directoryPath;
            Name = Path.GetFileName(directoryPath.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar));
        }

        public string Name { get; }

        public string DirectoryPath { get; }

        private static string FamilyFile(string folder) =>
            Directory.GetFiles(folder, "*.xml").FirstOrDefault(f => string.Equals(Path.GetFileName(f), "Family.xml", StringComparison.OrdinalIgnoreCase));

        public IEnumerable<Category> SubCategories =>
            Directory.Exists(DirectoryPath)
                ? Directory.GetDirectories(DirectoryPath).Where(d => FamilyFile(d) == null).OrderBy(d => d, StringComparer.OrdinalIgnoreCase).Select(d => new Category(d))
                : Enumerable.Empty<Category>();

        public IEnumerable<Family> Families =>
            Directory.Exists(DirectoryPath)
                ? Directory.GetDirectories(DirectoryPath).Select(FamilyFile).Where(f => f != null).Select(FamilySerializer.LoadFromFamilyXml).Where(f => f != null)
                : Enumerable.Empty<Family>();

        /// <summary>The family of that name (case ignored) in this category or below, and the category that
        /// holds it; null (and a null category) when there is none.</summary>
        public Family GetFamilyByName(string name, out Category category)
        {
            Family family = Families.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
            if (family != null)
            {
                category = this;
                return family;
            }
            foreach (Category sub in SubCategories)
            {
                family = sub.GetFamilyByName(name, out category);
                if (family != null)
                    return family;
            }
            category = null;
            return null;
        }
    }
}
