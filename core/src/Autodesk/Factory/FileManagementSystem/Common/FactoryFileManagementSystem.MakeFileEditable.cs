using System.IO;

namespace Autodesk.Factory.FileManagementSystem.Common
{
    public static partial class FactoryFileManagementSystem
    {
        /// <summary>
        /// Makes the file editable (no vault is connected here, so only the local read-only flag is
        /// cleared); false when there is no such file.
        /// </summary>
        public static bool MakeFileEditable(string fullFileName, bool interactive)
        {
            if (!File.Exists(fullFileName))
                return false;
            File.SetAttributes(fullFileName, File.GetAttributes(fullFileName) & ~FileAttributes.ReadOnly);
            return true;
        }
    }
}
