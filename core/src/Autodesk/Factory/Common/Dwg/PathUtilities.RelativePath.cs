using System;
using System.IO;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class PathUtilities
    {
        /// <summary>The path of <paramref name="path"/> relative to <paramref name="folder"/> (with ".\" when asked); a path on another root stays absolute.</summary>
        public static string GetRelativePath(string folder, string path, bool prefixCurrentFolder)
        {
            if (string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(path) || !Path.IsPathRooted(path)) return path;
            var from = new Uri(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
            var to = new Uri(Path.GetFullPath(path));
            if (from.Scheme != to.Scheme || !string.Equals(Path.GetPathRoot(from.LocalPath), Path.GetPathRoot(to.LocalPath), StringComparison.OrdinalIgnoreCase)) return path;
            string relative = Uri.UnescapeDataString(from.MakeRelativeUri(to).ToString()).Replace('/', Path.DirectorySeparatorChar);
            return prefixCurrentFolder && !relative.StartsWith("..", StringComparison.Ordinal) ? "." + Path.DirectorySeparatorChar + relative : relative;
        }

        public static string GetRelativePath(this string folder, string path) => GetRelativePath(folder, path, false);
    }
}
