using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Inventor;

using Autodesk.Factory.Common.Automation;
using Autodesk.Factory.ContentBuilder.Publish;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.PublicAPIImpl;
using Autodesk.Factory.Design.Commands;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.PublicAPI;
using Autodesk.Factory.InventorFDMUtility;
using Inv = Autodesk.Factory.InventorFDMUtility.DataModel;

namespace Autodesk.Factory.Design.AddIn
{
    /// <summary>
    /// The add-in's start: sets up what the commands rely on and adds one button per command.
    /// Each button runs the command class for the active document, as the native command did.
    /// </summary>
    [Guid("24a2ab50-f3a8-420e-97fc-9c56fd2efa44")]
    public partial class FactoryAddInServer : ApplicationAddInServer
    {
        private const string ClientId = "{24a2ab50-f3a8-420e-97fc-9c56fd2efa44}";
        private const string LayoutFilter = "Layout files (*.xml;*.xlsx;*.xls)|*.xml;*.xlsx;*.xls";
        private const string PropertiesFilter = "Spreadsheets (*.xlsx;*.xls)|*.xlsx;*.xls";

        private Inventor.Application m_app;
        private readonly List<ButtonDefinition> m_buttons = new List<ButtonDefinition>();
        private FactoryAutomation m_automation;

        public object Automation
        {
            get { return m_automation; }
        }

        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime)
        {
            m_app = addInSiteObject.Application;
            FactoryCore.InventorApplication = m_app;
            Host.FactoryDataModelHandler = new InventorFactoryDataModelUtility();
            PublishUtilitiesWrapper.Implementation = new MgdPublishUtility();
            PublishUtilitiesWrapper.Implementation.AddInventorServerObject(m_app);
            m_automation = new FactoryAutomation();
            API.Instance = new FactoryFDSAPI();
            // Core's asset library asks the host for instances of other parameter values.
            Autodesk.Factory.AssetLibrary.Library.InstanceGenerator = new Autodesk.Factory.Design.AssetInstance.InProcessInstanceGenerator();

            EntityHandlerRegistry inventor = EntityHandlerRegistry.RegistryCache[EntityHandlerRegistry.InventorHostName];
            inventor.RegisterHandler(typeof(FactoryAssetInstanceModel), new Inv.AssetInstanceHandler());
            inventor.RegisterHandler(typeof(FactorySublayoutInstanceModel), new Inv.SublayoutInstanceHandler());
            inventor.RegisterHandler(typeof(DWGUnderlayEntity), new Inv.DWGUnderlayHandler());
            inventor.RegisterHandler(typeof(PointCloudEntity), new Inv.PointCloudHandler());
            inventor.RegisterHandler(typeof(FactoryLayerModel), new Inv.LayerHandler());
            inventor.RegisterHandler(typeof(FactoryFloor), new Inv.FloorHandler());
            EntityHandlerRegistry.CurrentHostHandlerRegistry = inventor;

            RegisterAutoCADHandlers();

            AddConvertFactoryButton();
            AddButton("Export Layout", "ExportLayoutCmd", doc =>
            {
                string file = AskFile(LayoutFilter, true);
                if (file != null)
                    new ExportLayoutCommand(doc) { FileName = file }.ExecuteRequest();
            });
            AddButton("Import Layout", "ImportLayoutCmd", doc =>
            {
                string file = AskFile(LayoutFilter, false);
                if (file != null)
                    new ImportLayoutCommand(doc) { FileName = file }.ExecuteRequest();
            });
            AddButton("Export Asset Properties", "ExportAssetPropertiesCmd", doc =>
            {
                string file = AskFile(PropertiesFilter, true);
                if (file != null)
                    new ExportAssetPropertiesCommand(doc) { FileName = file }.ExecuteRequest();
            });
            AddButton("Import Asset Properties", "ImportAssetPropertiesCmd", doc =>
            {
                string file = AskFile(PropertiesFilter, false);
                if (file != null)
                    new ImportAssetPropertiesCommand(doc) { FileName = file }.ExecuteRequest();
            });
            // The content builder's publish command (part 005), as its native add-in registered it.
            AddButton("Publish Asset", "FactoryContentBuilderPublishAsset", doc => Publish(doc, false));
            AddButton("Save Asset", "FactoryContentBuilderSaveAsset", doc => Publish(doc, true));
            AddRefreshAssetsButton();
            AddReplaceWithAssetButton();
            AddSendToNavisworksButton();
        }

        // The buttons of commands that join the build later (each in its own file of this class).
        partial void RegisterAutoCADHandlers();
        partial void AddConvertFactoryButton();
        partial void AddRefreshAssetsButton();
        partial void AddReplaceWithAssetButton();
        partial void AddSendToNavisworksButton();
        partial void DeactivateCommands();

        public void Deactivate()
        {
            DeactivateCommands();
            m_buttons.Clear();
            m_automation = null;
            m_app = null;
        }

        public void ExecuteCommand(int commandID)
        {
        }

        private void AddButton(string displayName, string internalName, Action<Document> run)
        {
            ButtonDefinition button = m_app.CommandManager.ControlDefinitions.AddButtonDefinition(
                displayName, internalName, CommandTypesEnum.kShapeEditCmdType, ClientId, displayName, displayName);
            button.OnExecute += context =>
            {
                Document doc = m_app.ActiveDocument as Document;
                if (doc != null)
                    run(doc);
            };
            m_buttons.Add(button);
        }

        private static void Publish(Document doc, bool editMode)
        {
            using (PublishCommand command = new PublishCommand(doc, editMode))
            {
                if (command.ShowPublishDialog())
                    command.ExecuteRequest();
            }
        }

        /// <summary>
        /// Asks for a file through the host's file dialog; null when the user cancels.
        /// </summary>
        private string AskFile(string filter, bool save)
        {
            FileDialog dialog;
            m_app.CreateFileDialog(out dialog);
            dialog.Filter = filter;
            dialog.CancelError = false;
            if (save)
                dialog.ShowSave();
            else
                dialog.ShowOpen();
            return string.IsNullOrEmpty(dialog.FileName) ? null : dialog.FileName;
        }
    }
}
