// The product's own asset library contract (missing from the sources), from its implementer: what the
// library asks the CAD host to do to an asset's files.
using System.Collections.Generic;

namespace Autodesk.Factory.FactoryApiCurrency.AssetLibrary
{
    public interface IAssetOperator
    {
        /// <summary>Points the component's OLE links at the renamed asset's files; true when done.</summary>
        bool UpdateAssetOLELinks(string componentFilePath, string oldAssetName);

        /// <summary>Renames the drawing's blocks (old name to new name) for a new family id.</summary>
        void RenameBlocks(string dwgFilePath, string newFamilyId, IDictionary<string, string> oldBlockNamesToNewBlockNames);

        /// <summary>The connector class file of a family member's component file; empty when none.</summary>
        string GetConnectorClass(string componentFilePath);
    }
}
