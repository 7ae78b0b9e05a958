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
        partial void AddReplaceWithAssetButton()
        {
            AddButton("Replace with Asset", "ReplaceWithAssetCmd", ReplaceWithAsset);
        }

        /// <summary>
        /// Replaces the selected occurrences with the asset family picked in the dialog.
        /// </summary>
        private void ReplaceWithAsset(Document doc)
        {
            AssemblyDocument assembly = doc as AssemblyDocument;
            if (assembly == null)
                return;
            ObjectCollection selected = m_app.TransientObjects.CreateObjectCollection();
            foreach (object item in assembly.SelectSet)
                selected.Add(item);

            ReplaceWithAssetCommand command = new ReplaceWithAssetCommand(doc);
            command.SetOccurrences(selected);
            command.ShowDialog();
            if (command.SelectAssetViewModel.SelectedFamily != null)
                command.ExecuteRequest(command.SelectAssetViewModel.SelectedFamily);
        }
    }
}
