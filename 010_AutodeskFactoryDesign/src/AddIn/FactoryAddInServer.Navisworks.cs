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
        private SendToNavisworksCommand m_sendToNavisworksCommand;

        partial void AddSendToNavisworksButton()
        {
            AddButton("Send to Navisworks", "SendToNavisworksCmd", doc =>
            {
                // One command object is kept, so its automation connection is reused.
                if (m_sendToNavisworksCommand == null)
                    m_sendToNavisworksCommand = new SendToNavisworksCommand();
                m_sendToNavisworksCommand.ExecuteRequest(doc);
            });
        }

    }
}
