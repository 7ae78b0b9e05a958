// The product's own file management (missing from the sources). Without a
// vault, making files writable or read-only sets the files' read-only flag.
using System.Collections.Generic;
using System.IO;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        public static void MakeFilesWritable(List<string> filePaths, string reason) => SetReadOnly(filePaths, false);

        public static void MakeFilesReadonly(List<string> filePaths, string reason) => SetReadOnly(filePaths, true);

        private static void SetReadOnly(List<string> filePaths, bool readOnly)
        {
            foreach (string path in filePaths)
            {
                if (File.Exists(path))
                    new FileInfo(path).IsReadOnly = readOnly;
            }
        }
    }
}
