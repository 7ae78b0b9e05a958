using System;
using System.IO;

namespace Autodesk.Factory.Core.Misc
{
    public static partial class FileUtil
    {
        /// <summary>A new, unused file path in the temp folder with the given extension.</summary>
        public static string GetTemporaryFilePath(string extension)
        {
            return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "." + extension.TrimStart('.'));
        }
    }
}
