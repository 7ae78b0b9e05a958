using System;
using System.Diagnostics;
using System.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Utils;

namespace Autodesk.Factory.Core.AssetService.Utility
{
    /// <summary>Reads and writes Family.xml files.</summary>
    public partial class FamilySerializer
    {
        /// <summary>The family in the file, with FilePath and DirectoryPath set; null when the file is missing or unreadable.</summary>
        public static Family LoadFromFamilyXml(string familyXmlPath)
        {
            if (!File.Exists(familyXmlPath))
                return null;
            try
            {
                Family family = SerializableUtil.Load<Family>(familyXmlPath);
                family.FilePath = Path.GetFullPath(familyXmlPath);
                family.DirectoryPath = Path.GetDirectoryName(family.FilePath);
                return family;
            }
            catch (InvalidOperationException ex)
            {
                Trace.WriteLine("Cannot read " + familyXmlPath + ": " + ex.Message);
                return null;
            }
        }

        public static void SaveFamilyToXml(Family family, string familyXmlPath)
        {
            SerializableUtil.Save(family, familyXmlPath);
        }
    }
}
