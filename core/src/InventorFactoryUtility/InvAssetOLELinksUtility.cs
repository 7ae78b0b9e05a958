using System;
using System.IO;
using Inventor;

namespace InventorFactoryUtility
{
    /// <summary>Keeps the OLE links of an asset's component pointing at the asset's renamed files.</summary>
    public class InvAssetOLELinksUtility
    {
        /// <summary>
        /// Replace the block OLE links to the new block file name, referencing a renamed block (in the host's own server): each
        /// link whose file name holds <paramref name="oldAssetName"/> is pointed at the file whose name
        /// holds the component's name instead, and the component is saved.
        /// </summary>
        public bool UpdateOLELinks(string componentFilePath, string oldAssetName)
        {
            return UpdateOLELinks(Autodesk.Factory.Core.Main.FactoryCore.InventorServerObject, componentFilePath, oldAssetName);
        }

        /// <summary>As above, in the given server; true when a link changed.</summary>
        public bool UpdateOLELinks(InventorServerObject server, string componentFilePath, string oldAssetName)
        {
            string newAssetName = Path.GetFileNameWithoutExtension(componentFilePath);
            _Document document = server.Documents.Open(componentFilePath, false);
            try
            {
                bool changed = false;
                foreach (ReferencedOLEFileDescriptor link in document.ReferencedOLEFileDescriptors)
                {
                    string fileName = Path.GetFileName(link.FullFileName);
                    if (fileName.IndexOf(oldAssetName, StringComparison.Ordinal) < 0)
                        continue;
                    string newFileName = fileName.Replace(oldAssetName, newAssetName);
                    link.FullFileName = Path.Combine(Path.GetDirectoryName(link.FullFileName), newFileName);
                    link.DisplayName = newFileName;
                    changed = true;
                }
                if (changed)
                    document.Save();
                return changed;
            }
            finally
            {
                document.Close(true);
            }
        }
    }
}
