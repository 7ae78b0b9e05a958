/*
 * Classifies a local file path as one of the factory file kinds by checking existence, extension
 * and, for most kinds, whether the file management system reports it as a factory layout.
 * GetFactoryFileType tries the tests in a fixed order and returns the first match, falling back to
 * UnKnow. Every test fails for a file that does not exist.
 */
using System.IO;
using System.Text.RegularExpressions;
using Autodesk.Factory.FileManagementSystem.Common;
using Autodesk.Factory.Interop.Apprentice;

namespace Autodesk.Factory.DwgUtils
{
    public static class FactoryFileTypeExtensions
    {
        /// <summary>
        /// Order matters: an asset-instance name is recognised before the layout tests, and a
        /// registered layout .dwg ending in _3d.dwg is reported as DWGLayoutFile before the 3D test
        /// is reached.
        /// </summary>
        public static FactoryFileType GetFactoryFileType(this string localFilePath)
        {
            FileInfo fileInfo = new FileInfo(localFilePath);
            if (fileInfo.IsAssetInstanceFile()) return FactoryFileType.AssetInstanceFile;
            if (fileInfo.IsINVLayoutFile()) return FactoryFileType.InventorLayoutFile;
            if (fileInfo.IsDWGLayoutFile()) return FactoryFileType.DWGLayoutFile;
            if (fileInfo.IsDWG3DFile()) return FactoryFileType.DWG3DFile;
            if (fileInfo.IsNWFLayoutFile())
                return FactoryFileType.NavisUnmanageFile;
            else
                return FactoryFileType.UnKnow;
        }

        private static bool IsINVLayoutFile(this FileInfo localFileInfo)
        {
            if (!localFileInfo.Exists) return false;
            if (!localFileInfo.Extension.Equals(".iam",
                                                System.StringComparison.OrdinalIgnoreCase)) return false;
            if (!FactoryFileManagementSystem.IsFactoryLayoutFile(localFileInfo.FullName)) return false;
            return true;
        }

        /// <summary>
        /// Checks only that the file exists and has a .dwg extension, without the layout test the
        /// other helpers add.
        /// </summary>
        private static bool IsDWGFile(this FileInfo localFileInfo)
        {
            if (!localFileInfo.Exists) return false;
            if (!localFileInfo.Extension.Equals(".dwg",
                                                System.StringComparison.OrdinalIgnoreCase)) return false;
            return true;
        }
        private static bool IsDWGLayoutFile(this FileInfo localFileInfo)
        {
            if (!localFileInfo.Exists) return false;
            if (!localFileInfo.Extension.Equals(".dwg",
                                                System.StringComparison.OrdinalIgnoreCase)) return false;
            if (!FactoryFileManagementSystem.IsFactoryLayoutFile(localFileInfo.FullName)) return false;
            return true;

        }
        /// <summary>
        /// A 3D file is recognised through its 2D partner rather than itself: the 2D path is
        /// checked as a factory layout.
        /// </summary>
        private static bool IsDWG3DFile(this FileInfo localFileInfo)
        {
            const string extension = ".dwg";
            const string tail = "_3d.dwg";

            if (!localFileInfo.Exists) return false;
            if (!localFileInfo.Extension.Equals(extension,
                                                System.StringComparison.OrdinalIgnoreCase)) return false;
            if (!localFileInfo.Name.EndsWith(tail, System.StringComparison.OrdinalIgnoreCase)) return false;

            string path2d = localFileInfo.FullName;
            // Strips the seven characters of the tail and adds .dwg back, e.g. C:\A\Plant_3d.dwg
            // becomes C:\A\Plant.dwg.
            path2d = path2d.Substring(0, path2d.Length - tail.Length) + extension;

            if (!FactoryFileManagementSystem.IsFactoryLayoutFile(path2d)) return false;
            return true;
        }
        private static bool IsNWFLayoutFile(this FileInfo localFileInfo)
        {
            if (!localFileInfo.Exists) return false;
            if (!localFileInfo.Extension.Equals(".nwf",
                                                System.StringComparison.OrdinalIgnoreCase)) return false;
            if (!FactoryFileManagementSystem.IsFactoryLayoutFile(localFileInfo.FullName)) return false;
            return true;
        }

        /// <summary>
        /// Only the file name is inspected once existence is confirmed; the file content is not
        /// read.
        /// </summary>
        private static bool IsAssetInstanceFile(this FileInfo localFileInfo)
        {
            if (!localFileInfo.Exists) return false;
            // use the regular expression since it is quicker.
            return IsAssetInstanceFileByRegex(localFileInfo);
        }

        private static bool IsAssetInstanceFileByRegex(FileInfo localFileInfo)
        {
            // Matches, without regard to case, a full path ending in an underscore, exactly 32
            // letters or digits and an ipt or iam ending, such as Pump_ followed by 32 hex
            // characters and .ipt.
            return Regex.IsMatch(localFileInfo.FullName, "(.*)_([a-z0-9A-Z]{32}).(ipt|iam)$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Gives the answer from ApprenticeServer instead of matching the file name.
        /// </summary>
        private static bool IsAssetInstanceFileByOpen(FileInfo localFileInfo)
        {
            return ApprenticeServer.IsFactoryAssetInstanceFile(localFileInfo);
        }

    }
}
