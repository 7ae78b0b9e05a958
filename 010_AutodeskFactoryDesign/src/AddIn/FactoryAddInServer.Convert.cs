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
using Autodesk.Factory.Design.ViewModels;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.InventorFDMUtility;
using Acad = Autodesk.Factory.AutoCAD.Core.DataModel;
using Inv = Autodesk.Factory.InventorFDMUtility.DataModel;

namespace Autodesk.Factory.Design.AddIn
{
    public partial class FactoryAddInServer
    {
        private ConvertFactoryCommand m_convertCommand;

        partial void AddConvertFactoryButton()
        {
            AddButton("Convert to Assets", "ConvertFactoryCmd", ConvertFactory);
        }

        partial void DeactivateCommands()
        {
            if (m_convertCommand != null)
                m_convertCommand.Dispose();
            m_convertCommand = null;
        }

        /// <summary>
        /// Opens the modeless Convert dialog. Convert publishes each checked row from its source
        /// document, then replaces the occurrences; closing the dialog ends the command.
        /// </summary>
        private void ConvertFactory(Document doc)
        {
            if (m_convertCommand != null)
                m_convertCommand.Dispose();
            ConvertFactoryCommand command = new ConvertFactoryCommand(doc);
            m_convertCommand = command;
            ConvertFactoryViewModel vm = command.ConvertFactoryViewModel;
            vm.DoConvert = () =>
            {
                foreach (ComponentNodeViewModel node in vm.Children)
                {
                    if (!node.Convert)
                        continue;
                    Document source = node.Occurrences[0].Definition.Document as Document;
                    node.Status = vm.PublishAsset(source, node) ? ComponentNodeViewModel.ConvertStatusEnum.eSuccess
                        : ComponentNodeViewModel.ConvertStatusEnum.eFailed;
                    if (vm.IsCanceled)
                        return;
                }
                vm.ReplaceWithAsset();
            };
            vm.DoStopCommand = () =>
            {
                if (m_convertCommand == command)
                    m_convertCommand = null;
                command.Dispose();
            };
            command.ShowDialog();
        }
    }
}
