/*
 * Starts the add-in inside the host application. On activation it registers the shared host
 * services and the data-model handlers that the commands use, adds one button per command and
 * opens the palette windows. Each button's handler reads the active document at click time and
 * runs a command object on it; file-based commands first ask for a path through the host's file
 * dialog. The palettes are refreshed by host events for document activation and selection, which
 * AddPalettes hooks up and Deactivate unhooks. Every member works through m_app, so nothing here
 * may run before Activate or after Deactivate.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Inventor;

using Autodesk.Factory.Common.Automation;
using Autodesk.Factory.Common.Guidance;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.ContentBuilder.Publish;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Core.Data.FactoryDataModel.Entities;
using Autodesk.Factory.Core.DataModel;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.PublicAPIImpl;
using Autodesk.Factory.Core.Settings;
using Autodesk.Factory.Design.Commands;
using Autodesk.Factory.Design.ViewModels;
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
    public class FactoryAddInServer : ApplicationAddInServer
    {
        /// <summary>
        /// The class's GUID in braces. Every button definition and dockable window is registered
        /// under this client id.
        /// </summary>
        private const string ClientId = "{24a2ab50-f3a8-420e-97fc-9c56fd2efa44}";
        /// <summary>
        /// Each filter is a description|pattern pair, as the host file dialog expects. Layouts may
        /// be XML or Excel workbooks, while asset properties accept only Excel workbooks.
        /// </summary>
        private const string LayoutFilter = "Layout files (*.xml;*.xlsx;*.xls)|*.xml;*.xlsx;*.xls";
        private const string PropertiesFilter = "Spreadsheets (*.xlsx;*.xls)|*.xlsx;*.xls";
        /// <summary>The guide's home page, shipped beside the add-in: its links run the add-in's commands.</summary>
        internal static readonly string GuidePage = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FactoryAddInServer).Assembly.Location), "FactoryGuide.html");

        /// <summary>
        /// Set in Activate and cleared in Deactivate. Buttons, palettes, event handlers and AskFile
        /// all go through it.
        /// </summary>
        private Inventor.Application m_app;
        /// <summary>
        /// Holds every button definition that AddButton creates. Deactivate only clears the list.
        /// </summary>
        private readonly List<ButtonDefinition> m_buttons = new List<ButtonDefinition>();
        private FactoryAutomation m_automation;
        /// <summary>
        /// At most one Convert command is held at a time: ConvertFactory disposes the previous one
        /// before opening another, and its stop action clears this field.
        /// </summary>
        private ConvertFactoryCommand m_convertCommand;
        private SendToNavisworksCommand m_sendToNavisworksCommand;
        /// <summary>
        /// Every palette form and the guide window, disposed in Deactivate.
        /// </summary>
        private readonly List<IDisposable> m_palettes = new List<IDisposable>();
        /// <summary>
        /// These three palettes are kept as fields because the document and selection event
        /// handlers refresh them.
        /// </summary>
        private LayoutBrowserForm m_layoutBrowser;
        private KeyParameterPaletteForm m_keyParameterPalette;
        private AssetPropertyPaletteForm m_assetPropertyPalette;

        public object Automation
        {
            // Null after Deactivate.
            get { return m_automation; }
        }

        /// <summary>
        /// firstTime is not read, so the same setup runs on every activation.
        /// </summary>
        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime)
        {
            m_app = addInSiteObject.Application;
            FactoryCore.InventorApplication = m_app;
            Host.FactoryDataModelHandler = new InventorFactoryDataModelUtility();
            Host.StringValueConverter = new InventorStringValueConverter(m_app);
            PublishUtilitiesWrapper.Implementation = new MgdPublishUtility();
            // This call goes through the implementation assigned on the line above, so the two
            // lines must stay in this order.
            PublishUtilitiesWrapper.Implementation.AddInventorServerObject(m_app);
            m_automation = new FactoryAutomation(new FactoryDesignApi(m_app));
            API.Instance = new FactoryFDSAPI();
            // New workbooks of Export Layout are copies of this template.
            ExportLayoutCommand.InstallTemplate();
            // Core's asset library asks the host for instances of other parameter values.
            Autodesk.Factory.AssetLibrary.Library.InstanceGenerator = new Autodesk.Factory.Design.AssetInstance.InProcessInstanceGenerator();
            // Registers itself as SimplificationUtilitiesWrapper.Implementation.
            new MgdSimplificationUtility();
            FactoryCore.DialogService = new MessageBoxDialogService();
            Host.HostApplicationUtility = new InventorHostApplicationUtility(m_app);
            // The user's asset libraries, as the host loads its data sources.
            foreach (AssetLibrarySetting library in AssetLibrarySettings.Load().Libraries)
                AssetDataService.AddAssetLibrary(new LibraryInfo(library.Name, library.Path));

            // Maps each factory data-model entity type to the handler for this host. The registry
            // becomes current only after all six handlers are registered.
            EntityHandlerRegistry inventor = EntityHandlerRegistry.RegistryCache[EntityHandlerRegistry.InventorHostName];
            inventor.RegisterHandler(typeof(FactoryAssetInstanceModel), new Inv.AssetInstanceHandler());
            inventor.RegisterHandler(typeof(FactorySublayoutInstanceModel), new Inv.SublayoutInstanceHandler());
            inventor.RegisterHandler(typeof(DWGUnderlayEntity), new Inv.DWGUnderlayHandler());
            inventor.RegisterHandler(typeof(PointCloudEntity), new Inv.PointCloudHandler());
            inventor.RegisterHandler(typeof(FactoryLayerModel), new Inv.LayerHandler());
            inventor.RegisterHandler(typeof(FactoryFloor), new Inv.FloorHandler());
            EntityHandlerRegistry.CurrentHostHandlerRegistry = inventor;

            AddButton("Convert to Assets", "ConvertFactoryCmd", ConvertFactory);
            AddButton("Export Layout", "ExportLayoutCmd", doc =>
            {
                // true opens a save dialog for exports. A null path means the user cancelled, and
                // no command is created.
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
            // The same publish flow as Publish Asset, but with editMode true.
            AddButton("Save Asset", "FactoryContentBuilderSaveAsset", doc => Publish(doc, true));
            AddButton("Refresh Assets", "RefreshAssetsCmd", RefreshAssets);
            AddButton("Replace with Asset", "ReplaceWithAssetCmd", ReplaceWithAsset);
            AddButton("Place Asset Chain", "PlaceAssetChainCmd", PlaceAssetChain);
            AddButton("Send to Navisworks", "SendToNavisworksCmd", doc =>
            {
                // One command object is kept, so its automation connection is reused.
                if (m_sendToNavisworksCommand == null)
                    m_sendToNavisworksCommand = new SendToNavisworksCommand();
                // The kept command gets the document that is active at each click.
                m_sendToNavisworksCommand.ExecuteRequest(doc);
            });
            // The palettes come last; AddPalettes also hooks up the host events that refresh them.
            AddPalettes();
        }

        public void Deactivate()
        {
            // Disposes a Convert dialog that is still open, so its command does not outlive the
            // add-in.
            if (m_convertCommand != null)
                m_convertCommand.Dispose();
            m_convertCommand = null;
            m_buttons.Clear();
            // The three event handlers added in AddPalettes are removed before the palettes are
            // disposed, so no handler runs on a disposed form.
            m_app.ApplicationEvents.OnActivateDocument -= OnActivateDocument;
            m_app.CommandManager.UserInputEvents.OnSelect -= OnSelect;
            m_app.CommandManager.UserInputEvents.OnUnSelect -= OnUnSelect;
            foreach (IDisposable palette in m_palettes)
                palette.Dispose();
            m_palettes.Clear();
            m_automation = null;
            m_app = null;
        }

        /// <summary>
        /// Left empty, because each command runs through its button's OnExecute handler.
        /// </summary>
        public void ExecuteCommand(int commandID)
        {
        }

        private void AddButton(string displayName, string internalName, Action<Document> run)
        {
            // The display name also serves as the button's description and tooltip text.
            ButtonDefinition button = m_app.CommandManager.ControlDefinitions.AddButtonDefinition(
                displayName, internalName, CommandTypesEnum.kShapeEditCmdType, ClientId, displayName, displayName);
            button.OnExecute += context =>
            {
                // The document is read at click time. When the active document is not a Document,
                // for example when none is open, the click does nothing.
                Document doc = m_app.ActiveDocument as Document;
                if (doc != null)
                    run(doc);
            };
            m_buttons.Add(button);
        }

        /// <summary>
        /// The palettes, each in a dockable window of the host, as the native add-in made them. The key
        /// parameters follow the active document; the asset properties, the active assembly's selection.
        /// </summary>
        private void AddPalettes()
        {
            AssetBrowserForm assetBrowser = new AssetBrowserForm();
            assetBrowser.Initialize();
            AddPalette(assetBrowser, "FactoryAssetBrowser", "Asset Browser");
            m_layoutBrowser = new LayoutBrowserForm();
            m_layoutBrowser.Initialize();
            AddPalette(m_layoutBrowser, "FactoryLayoutBrowser", "Layout Browser");
            AnnotationSearchForm search = new AnnotationSearchForm();
            search.Initialize();
            AddPalette(search, "FactoryAnnotationSearch", "Search");
            m_keyParameterPalette = new KeyParameterPaletteForm();
            m_keyParameterPalette.Initialize();
            AddPalette(m_keyParameterPalette, "FactoryKeyParameters", "Key Parameters");
            m_assetPropertyPalette = new AssetPropertyPaletteForm();
            m_assetPropertyPalette.Initialize();
            AddPalette(m_assetPropertyPalette, "FactoryAssetProperties", "Asset Properties");
            FactoryGuide guide = new FactoryGuide();
            // The guide builds its own content inside a dockable window registered under the same
            // client id. It is added to m_palettes so that Deactivate disposes it too.
            guide.CreateGuideWindow(m_app.UserInterfaceManager.DockableWindows.Add(ClientId, "FactoryGuide", "Factory Guide"));
            guide.HomePage = GuidePage;
            m_palettes.Add(guide);

            // Hooked up only after all the palettes exist, because every handler refreshes palette
            // fields that would otherwise be null.
            m_app.ApplicationEvents.OnActivateDocument += OnActivateDocument;
            m_app.CommandManager.UserInputEvents.OnSelect += OnSelect;
            m_app.CommandManager.UserInputEvents.OnUnSelect += OnUnSelect;
        }

        /// <summary>
        /// Puts the form in a new dockable window of the host, as FactoryGuide puts its window.
        /// </summary>
        private void AddPalette(CommonForm form, string internalName, string title)
        {
            DockableWindow window = m_app.UserInterfaceManager.DockableWindows.Add(ClientId, internalName, title);
            // The form's window handle is docked into the host window, and the form is shown
            // before the host window is made visible.
            window.AddChild(form.Handle);
            window.ShowTitleBar = true;
            form.Visible = true;
            window.Visible = true;
            m_palettes.Add(form);
        }

        private void OnActivateDocument(_Document document, EventTimingEnum beforeOrAfter, NameValueMap context, out HandlingCodeEnum handlingCode)
        {
            // The out parameter must be assigned before any return. The event is left unhandled so
            // the host carries on as usual.
            handlingCode = HandlingCodeEnum.kEventNotHandled;
            // The host raises this event both before and after the switch. Only the after call
            // runs, when the new document is already the active one.
            if (beforeOrAfter != EventTimingEnum.kAfter)
                return;
            m_layoutBrowser.UpdateInstances();
            m_keyParameterPalette.PopulateKeyParameters();
            UpdateAssetPropertyPalette();
        }

        private void OnSelect(ObjectsEnumerator justSelected, ref ObjectCollection moreSelected, SelectionDeviceEnum device, Point modelPosition, Point2d viewPosition, View view)
        {
            // The event arguments are ignored; the palette is rebuilt from the whole current
            // selection.
            UpdateAssetPropertyPalette();
        }

        private void OnUnSelect(ObjectsEnumerator unselected, SelectionDeviceEnum device, Point modelPosition, Point2d viewPosition, View view)
        {
            UpdateAssetPropertyPalette();
        }

        /// <summary>
        /// Shows the asset instances of the active assembly's selection (the handler skips what is not an asset occurrence).
        /// </summary>
        private void UpdateAssetPropertyPalette()
        {
            // When the active document is not an assembly, the list stays empty and the palette is
            // updated with no selection.
            List<object> selected = new List<object>();
            AssemblyDocument assembly = m_app.ActiveDocument as AssemblyDocument;
            if (assembly != null)
            {
                foreach (object item in assembly.SelectSet)
                    selected.Add(item);
            }
            m_assetPropertyPalette.UpdatePropertiesWindow(Host.FactoryDataModelHandler.GetAssetInstanceModels(selected));
        }

        /// <summary>
        /// Opens the modeless Convert dialog. Convert publishes each checked row from its source
        /// document, then replaces the occurrences; closing the dialog ends the command.
        /// </summary>
        private void ConvertFactory(Document doc)
        {
            // Disposes an earlier Convert dialog so only one stays open.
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
                    // The definition document of the node's first occurrence is the source that is
                    // published for the whole row.
                    Document source = node.Occurrences[0].Definition.Document as Document;
                    // The row's status is set before the cancel check, so a row that finished
                    // still shows its result.
                    node.Status = vm.PublishAsset(source, node) ? ComponentNodeViewModel.ConvertStatusEnum.eSuccess
                        : ComponentNodeViewModel.ConvertStatusEnum.eFailed;
                    // Cancelling stops after the current row and also skips ReplaceWithAsset, so
                    // no occurrence is replaced.
                    if (vm.IsCanceled)
                        return;
                }
                vm.ReplaceWithAsset();
            };
            vm.DoStopCommand = () =>
            {
                // The field is cleared only if it still refers to this command, so a stop action
                // that fires late cannot drop a newer Convert command.
                if (m_convertCommand == command)
                    m_convertCommand = null;
                command.Dispose();
            };
            SetFloorPlaneActions(m_app, vm);
            command.ShowDialog();
        }

        /// <summary>
        /// The picked-face floor: Select picks a planar face, whose point and normal give the floor;
        /// Flip turns the normal round; Measure sets the offset to the distance along the normal to
        /// another picked face. The floor lies at the picked point moved by the offset along the normal.
        /// </summary>
        internal static void SetFloorPlaneActions(Inventor.Application app, ConvertFactoryViewModel vm)
        {
            // The four actions share the captured picked point. It stays null until a face is
            // selected, and DoUpdateFloorPlaneOffset does nothing until then.
            TransientGeometry geometry = app.TransientGeometry;
            Point picked = null;
            vm.DoUpdateFloorPlaneOffset = () =>
            {
                if (picked == null)
                    return;
                // An empty offset counts as 0. For example, with picked point (0,0,10), normal
                // (0,0,1) and offset 5, the floor position is (0,0,15).
                double offset = vm.FloorPlaneOffsetValue ?? 0;
                UnitVector normal = vm.FloorPlaneNormal;
                vm.FloorPlanePosition = geometry.CreatePoint(picked.X + normal.X * offset, picked.Y + normal.Y * offset, picked.Z + normal.Z * offset);
            };
            vm.DoSelectFloorPlane = () =>
            {
                Plane plane = PickPlanarFace(app, "Select the floor face");
                if (plane == null)
                    return;
                picked = plane.RootPoint;
                vm.FloorPlaneNormal = plane.Normal;
                // Flip and Measure check this flag, so both do nothing before the first successful
                // pick.
                vm.FloorPlaneSelected = true;
                vm.DoUpdateFloorPlaneOffset();
            };
            vm.DoFlipFloorPlane = () =>
            {
                if (!vm.FloorPlaneSelected)
                    return;
                UnitVector normal = vm.FloorPlaneNormal;
                vm.FloorPlaneNormal = geometry.CreateUnitVector(-normal.X, -normal.Y, -normal.Z);
                // The positive flag is toggled together with the reversed normal. The position is
                // then recomputed with the same offset, now on the other side of the picked point.
                vm.FloorPlaneNormalPositive = !vm.FloorPlaneNormalPositive;
                vm.DoUpdateFloorPlaneOffset();
            };
            vm.DoMeasure = () =>
            {
                if (!vm.FloorPlaneSelected)
                    return;
                Plane plane = PickPlanarFace(app, "Select the face to measure the floor offset to");
                if (plane == null)
                    return;
                UnitVector normal = vm.FloorPlaneNormal;
                // The dot product of the normal with the vector from the picked point to the
                // second plane's root point, which is the signed distance along the normal. For
                // example, picked (0,0,0), normal (0,0,1) and root point (3,4,-20) give -20. The X
                // and Y terms add nothing here because the normal has no X or Y component.
                double offset = (plane.RootPoint.X - picked.X) * normal.X + (plane.RootPoint.Y - picked.Y) * normal.Y +
                    (plane.RootPoint.Z - picked.Z) * normal.Z;
                // The label is formatted with the invariant culture and marked in cm, the host's
                // internal length unit.
                vm.SetFloorPlaneOffset(offset, offset.ToString(System.Globalization.CultureInfo.InvariantCulture) + " cm");
            };
        }

        /// <summary>
        /// The plane of a planar face the user picks through the host; null when the pick is cancelled.
        /// </summary>
        private static Plane PickPlanarFace(Inventor.Application app, string prompt)
        {
            // The filter lets the user pick only planar part faces. A cancelled pick returns no
            // Face, and the method gives null.
            Face face = app.CommandManager.Pick(SelectionFilterEnum.kPartFacePlanarFilter, prompt) as Face;
            return face == null ? null : face.Geometry as Plane;
        }

        /// <summary>
        /// Shows the refresh dialog; after its Refresh, families left marked for update are
        /// refreshed once their files are editable.
        /// </summary>
        private void RefreshAssets(Document doc)
        {
            RefreshAssetsCommand command = new RefreshAssetsCommand(doc);
            // true when the dialog is confirmed with Refresh.
            bool refresh = command.ShowDialog();
            bool anyToUpdate = false;
            // The loop has no early exit, but once anyToUpdate is true the || keeps it true.
            foreach (var family in command.RefreshAssetsViewModel.AssetFamilies)
                anyToUpdate = anyToUpdate || family.ToUpdate;
            // Because && short-circuits, MakeFilesEditable is called only after a confirmed dialog
            // that has families to update. If it returns false, nothing is refreshed.
            if (refresh && anyToUpdate && command.MakeFilesEditable(doc))
                command.ExecuteRequest();
        }

        /// <summary>
        /// Replaces the selected occurrences with the asset family picked in the dialog.
        /// </summary>
        private void ReplaceWithAsset(Document doc)
        {
            AssemblyDocument assembly = doc as AssemblyDocument;
            // Only assemblies have occurrences to replace; for any other document the command does
            // nothing.
            if (assembly == null)
                return;
            // The selection is copied into a host collection before the dialog opens, and the
            // command receives that copy.
            ObjectCollection selected = m_app.TransientObjects.CreateObjectCollection();
            foreach (object item in assembly.SelectSet)
                selected.Add(item);

            ReplaceWithAssetCommand command = new ReplaceWithAssetCommand(doc);
            command.SetOccurrences(selected);
            command.ShowDialog();
            // No family is selected when the dialog is closed without a choice, and then nothing
            // is replaced.
            if (command.SelectAssetViewModel.SelectedFamily != null)
                command.ExecuteRequest(command.SelectAssetViewModel.SelectedFamily);
        }

        /// <summary>
        /// Turns the selected sketch lines and arcs, in the order they were selected, into a chain
        /// of the asset family picked in the dialog, as the native place-asset-chain command did.
        /// </summary>
        private void PlaceAssetChain(Document doc)
        {
            AssemblyDocument assembly = doc as AssemblyDocument;
            if (assembly == null)
                return;
            List<SketchEntity> sketchEntities = new List<SketchEntity>();
            foreach (object item in assembly.SelectSet)
            {
                // Only sketch lines and arcs are kept, in select-set order; any other selected
                // item is skipped.
                if (item is SketchLine || item is SketchArc)
                    sketchEntities.Add((SketchEntity)item);
            }
            // Without any line or arc, the asset picker does not open.
            if (sketchEntities.Count == 0)
                return;

            // IsAutoCAD is false so the picker works for this host.
            var picker = new Autodesk.Factory.Core.AssetBrowser.ViewModels.SelectAssetViewModel { IsAutoCAD = false };
            Autodesk.Factory.Utils.WindowExtensions.ShowDialogWithinMainWindow(
                new Autodesk.Factory.Core.AssetBrowser.Views.SelectAssetDialog { Title = "Place Asset Chain", ViewModel = picker });
            if (picker.SelectedFamily != null)
                Autodesk.Factory.Design.AssetInstance.InventorAssetChainUtils.ConvertAssetChains(doc, picker.SelectedFamily.Id.ToString(), sketchEntities);
        }

        private static void Publish(Document doc, bool editMode)
        {
            // The using block disposes the command whether the dialog is confirmed or cancelled.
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
            // With CancelError false, cancelling raises no error and leaves FileName empty, which
            // this method returns as null.
            dialog.CancelError = false;
            if (save)
                dialog.ShowSave();
            else
                dialog.ShowOpen();
            return string.IsNullOrEmpty(dialog.FileName) ? null : dialog.FileName;
        }
    }
}
