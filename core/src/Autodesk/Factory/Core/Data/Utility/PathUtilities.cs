// The product's own path helper (missing from the sources), written from part 003's call.
using System;
using System.IO;

namespace Autodesk.Factory.Core.Data.Utility
{
    public static class PathUtilities
    {
        /// <summary>
        /// The path of a file relative to a folder ("Sub\A.iam" for a file in its subfolder Sub);
        /// a file on another root keeps its full path.
        /// </summary>
        public static string GetRelativePath(string basePath, string path)
        {
            string folder = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Uri baseUri = new Uri(folder);
            Uri fileUri = new Uri(Path.GetFullPath(path));
            if (baseUri.Scheme != fileUri.Scheme || !string.Equals(Path.GetPathRoot(folder), Path.GetPathRoot(fileUri.LocalPath), StringComparison.OrdinalIgnoreCase))
                return path;
            return Uri.UnescapeDataString(baseUri.MakeRelativeUri(fileUri).ToString()).Replace('/', Path.DirectorySeparatorChar);
        }
    }
}
