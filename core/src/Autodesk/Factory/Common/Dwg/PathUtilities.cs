using System;
using System.IO;

namespace Autodesk.Factory.Common.Dwg
{
    public static partial class PathUtilities
    {
        /// <summary>
        /// Two paths name the same file: compared case-insensitively once both use the platform
        /// separator (relative paths are compared as they are).
        /// </summary>
        public static bool PathsAreEqual(this string path, string other)
        {
            if (path == null || other == null) return path == other;
            string Normal(string p) => p.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar).TrimEnd(Path.DirectorySeparatorChar);
            return string.Equals(Normal(path), Normal(other), StringComparison.OrdinalIgnoreCase);
        }
    }
}
