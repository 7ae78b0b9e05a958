using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Inventor;

using Autodesk.Factory.Common.Automation;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Design.Commands;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.InventorFDMUtility;
using Acad = Autodesk.Factory.AutoCAD.Core.DataModel;
using Inv = Autodesk.Factory.InventorFDMUtility.DataModel;

namespace Autodesk.Factory.Design.AddIn
{
    public partial class FactoryAddInServer
    {
        partial void AddRefreshAssetsButton()
        {
            AddButton("Refresh Assets", "RefreshAssetsCmd", RefreshAssets);
        }

        /// <summary>
        /// Shows the refresh dialog; families left marked for update are refreshed once their
        /// files are editable.
        /// </summary>
        private void RefreshAssets(Document doc)
        {
            RefreshAssetsCommand command = new RefreshAssetsCommand(doc);
            command.ShowDialog();
            bool anyToUpdate = false;
            foreach (var family in command.RefreshAssetsViewModel.AssetFamilies)
                anyToUpdate = anyToUpdate || family.ToUpdate;
            if (anyToUpdate && command.MakeFilesEditable(doc))
                command.ExecuteRequest();
        }
    }
}
