using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.FactoryApiCurrency.AssetLibrary;
using Autodesk.Factory.AssetLibrary;

namespace Autodesk.Factory.Design.AssetOperator
{
    /// <summary>
    /// Inprocess asset operator
    /// This class should only be instantiated in the process of the current application
    /// it get back all files as stream data and destinated to be used by local machine only,
    /// it will not work well between machines due to abslute path and cad plugin 
    /// </summary>
    public class InProcessAssetOperator : IAssetOperator
    {

        #region IAssetOperator members
        /// <summary>
        /// Update asset OLE links: replace the block OLE links to the new block file name, referencing a renamed block
        /// </summary>
        /// <param name="componentFilePath">Component file path from which OLE links will be updated</param>
        /// <param name="oldAssetName">Old asset name referenced by the OLE links</param>
        public bool UpdateAssetOLELinks(string componentFilePath, string oldAssetName)
        {
            // Returns the utility's result directly, and no file existence check is done first.
            return new InventorFactoryUtility.InvAssetOLELinksUtility().UpdateOLELinks(componentFilePath, oldAssetName);
        }

        /// <summary>
        /// Rename all blocks in a DWG file to the new family id based on the sheet names.
        /// Sheet names are taken as blocks names. The new name of a block is then formed by combining a new family id 
        /// and the block name: new_block_name=new_family_id+"_"+block_name.
        /// </summary>
        /// <param name="dwgFilePath">DWG file path from which block names will be updated</param>
        /// <param name="newFamilyId">New asset family ID</param>
        /// <param name="oldBlockNamesToNewBlockNames">Dictionary with key as old block name, and the value as new block name</param>
        public void RenameBlocks(string dwgFilePath, string newFamilyId, IDictionary<string, string> oldBlockNamesToNewBlockNames)
        {
            // The dictionary is passed through as given; the rename rule is applied by the
            // utility.
            Autodesk.Factory.Common.Dwg.AssetUtilities.ModifyBlockNames(dwgFilePath, newFamilyId, oldBlockNamesToNewBlockNames);
        }

        /// <summary>
        /// Get the file path of the connector class
        /// </summary>
        /// <param name="componentFilePath">The Inventor IPT file full path of family member</param>
        public string GetConnectorClass(string componentFilePath)
        {
            // Stays empty when the file is missing, when the document has no connector class name,
            // or when reading fails.
            string connectorFilePath = string.Empty;
            
            if (System.IO.File.Exists(componentFilePath))
            {
                // The second argument false opens the document without showing it. The finally
                // block closes it on every path.
                Inventor._Document doc = FW.FWUtils.GetInventorApplication().Documents.Open(componentFilePath, false);

                try
                {
                    Autodesk.Factory.Common.MachineKit.AssetConnectorInformation connectorInformation = new Autodesk.Factory.Common.MachineKit.AssetConnectorInformation((Inventor.Document)doc);
                    connectorInformation.Read();
                    // Only a non-empty class name is mapped to a file path.
                    if (!string.IsNullOrEmpty(connectorInformation.ConnectorClassName))
                    {
                        connectorFilePath = Autodesk.Factory.Core.AssetService.Objects.AssetDataService.GetConnectorClassFilePath(connectorInformation.ConnectorClassName);
                    }
                }
                catch (System.Exception)
                {
                }
                finally
                {
                    ((Inventor.Document)doc).Close(true);
                }
            }

            return connectorFilePath;
        }
        #endregion
    }
}
