using System.IO;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>File helpers.</summary>
    public static class FileUtil
    {
        /// <summary>Clears the read-only flag of the file, so it can be overwritten; a missing file is left alone.</summary>
        public static void RemoveReadOnly(string path)
        {
            if (File.Exists(path))
                File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
        }
    }
}
