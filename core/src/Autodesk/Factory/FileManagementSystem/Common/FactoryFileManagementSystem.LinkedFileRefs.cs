using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>
        /// Makes a linked file's references (and the file itself when the filter says so) editable; false
        /// when there is no such file or one of them cannot be made editable. No vault and no reader of a
        /// file's references here: its references are the layout's files beside it with the same name
        /// (as IsFactoryLayoutFile counts them); asset instance files (named with a 32-character id
        /// before .ipt/.iam) are left out unless the filter takes them. Without a vault there is no
        /// latest version to get first, so getLatest changes nothing.
        /// </summary>
        public static bool MakeLinkedFileWithRefsEditable(string linkedFile, FactoryFileFilterSetting filter, bool interactive, bool getLatest)
        {
            if (string.IsNullOrEmpty(linkedFile) || !File.Exists(linkedFile))
                return false;
            string fullPath = Path.GetFullPath(linkedFile);
            string[] files = Directory.GetFiles(Path.GetDirectoryName(fullPath), Path.GetFileNameWithoutExtension(fullPath) + ".*")
                .Where(f => filter.IncludePrimaryFile || !string.Equals(f, fullPath, StringComparison.OrdinalIgnoreCase))
                .Where(f => filter.IncludeAssetInstanceFile || !Regex.IsMatch(f, "_[a-z0-9]{32}\\.(ipt|iam)$", RegexOptions.IgnoreCase))
                .ToArray();
            return MakeFilesEditable(files, interactive);
        }
    }
}
