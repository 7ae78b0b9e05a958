using System;
using System.IO;

namespace Autodesk.Factory.Core.Misc
{
    /// <summary>File helpers.</summary>
    public static partial class FileUtil
    {
        /// <summary>Clears the read-only flag of the file, so it can be overwritten; a missing file is left alone.</summary>
        public static void RemoveReadOnly(string path)
        {
            if (File.Exists(path))
                File.SetAttributes(path, File.GetAttributes(path) & ~FileAttributes.ReadOnly);
        }

        /// <summary>Deletes the directory (or, for a file path, the file); read-only files too when asked. Errors only when not ignoring them.</summary>
        public static void DeleteDirectory(string path, bool recursive, bool ignoreErrors)
        {
            try
            {
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    File.Delete(path);
                }
                else if (Directory.Exists(path))
                {
                    RemoveReadOnlyForDirectory(path);
                    Directory.Delete(path, true);
                }
            }
            catch (Exception) when (ignoreErrors)
            {
            }
        }

        /// <summary>Clears the read-only flag of every file under the directory.</summary>
        public static void RemoveReadOnlyForDirectory(string path)
        {
            foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                File.SetAttributes(file, File.GetAttributes(file) & ~FileAttributes.ReadOnly);
        }
    }
}
