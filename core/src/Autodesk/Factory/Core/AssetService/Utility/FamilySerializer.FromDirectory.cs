// The product's own family reader: the family kept in an asset folder (its family file), as the
// publish command and the drawing-side asset creator read it.
using System;
using System.IO;
using System.Linq;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    public partial class FamilySerializer
    {
        private FamilySerializer(Family family)
        {
            Family = family;
        }

        public Family Family { get; }
        public Guid Id => Family.Id;
        public string ComponentFilePath => Family.ComponentFilePath;
        public string ComponentDirectoryPath => Family.ComponentDirectoryPath;

        public static implicit operator Family(FamilySerializer serializer) => serializer?.Family;

        /// <summary>The family of the asset folder; throws when the folder holds no readable family file.</summary>
        public static FamilySerializer CreateFromDirectory(string directoryPath)
        {
            string file = FindFamilyFile(directoryPath);
            Family family = file == null ? null : LoadFromFamilyXml(file);
            if (family == null)
                throw new FileNotFoundException("No family file in " + directoryPath, Path.Combine(directoryPath ?? string.Empty, "Family.xml"));
            return new FamilySerializer(family);
        }

        /// <summary>The folder's family file (its name in any case), or null.</summary>
        public static string FindFamilyFile(string directoryPath)
        {
            if (string.IsNullOrEmpty(directoryPath) || !Directory.Exists(directoryPath))
                return null;
            return Directory.GetFiles(directoryPath, "*.xml")
                .FirstOrDefault(f => string.Equals(Path.GetFileName(f), "Family.xml", StringComparison.OrdinalIgnoreCase));
        }
    }
}
