using System;
using System.IO;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class PathUtilities
    {
        /// <summary>
        /// The path of <paramref name="path"/> seen from the folder <paramref name="basePath"/>
        /// ("..\" for each folder up); the full path when the two share no root. Folder names are
        /// compared ignoring case when asked.
        /// </summary>
        public static string GetRelativePath(this string basePath, string path, bool ignoreCase = false)
        {
            char[] separators = { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
            string[] from = Path.GetFullPath(basePath).Split(separators, StringSplitOptions.RemoveEmptyEntries);
            string fullPath = Path.GetFullPath(path);
            string[] to = fullPath.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            StringComparison comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            int common = 0;
            while (common < from.Length && common < to.Length - 1 && string.Equals(from[common], to[common], comparison))
                common++;
            if (common == 0 && Path.IsPathRooted(fullPath) && !fullPath.StartsWith(Path.DirectorySeparatorChar.ToString()))
                return fullPath;
            var parts = new System.Collections.Generic.List<string>();
            for (int i = common; i < from.Length; i++)
                parts.Add("..");
            for (int i = common; i < to.Length; i++)
                parts.Add(to[i]);
            return string.Join(Path.DirectorySeparatorChar.ToString(), parts);
        }
    }
}
