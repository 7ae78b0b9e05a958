/*
 * Turns selected part and assembly occurrences of the active assembly into published assets, and
 * can then replace those occurrences with asset instances. The constructor groups the eligible
 * occurrences into one ComponentNodeViewModel per source file and preselects files that appear in
 * the current selection. It also loads the simplify options and default asset properties, caches
 * work plane visibility and snapshots the default publish target. Floor settings are either a
 * preset origin plane with a sign, or a picked plane with position, normal and offset;
 * AddLandingSurfaceToAssetDocument turns them into a landing surface in each asset document. The
 * host does the real work through the Do* delegates. PublishAsset publishes one node and records
 * the family id that ReplaceWithAsset later requires, while Status drives the progress, button
 * text and CanConvert bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Collections.Specialized;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Input;
using System.Windows.Forms;

using Inventor;
using Point = Inventor.Point;
using Vector = Inventor.Vector;

using Autodesk.Factory.Utils.Wpf.MvvmFoundation;
using Autodesk.Factory.Utils.Misc;
using Autodesk.Factory.Core.Wpf.Dialogs;
using Autodesk.Factory.Common;
using Autodesk.Factory.Common.AppData.Component;
using Autodesk.Factory.Common.AssetProperties;

using InventorInterOp;
using Autodesk.Factory.Common.AppData;
using Autodesk.Factory.Common.Utility.Inv;
using Autodesk.Factory.Common.AssetProperties.Views;
using Autodesk.Factory.Core.Data.FactoryDataModel;
using Autodesk.Factory.Design.AssetPublish.IO;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.FactoryHost;
using Autodesk.Factory.Core.AssetPublish.Objects;
using Autodesk.Factory.Core.AssetPublish.Utilities;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using System.Diagnostics;
using Autodesk.Factory.Core.Browser;
using Autodesk.Factory.Core.AssetPublish.Exception;
using Autodesk.Factory.Core.AssetPublish.ViewModels;
using Autodesk.Factory.Utils;
using Autodesk.Factory.Core.Misc;
using FactoryCommonDataObject = Autodesk.Factory.Common.DataObject;
using PropertyUtils = Autodesk.Factory.Common.Utility.Inv.PropertyUtils;

namespace Autodesk.Factory.Design.ViewModels
{
  /// <summary>
  /// View model for various objects that the Inventor Factory user normally interacts with.
  /// </summary>
  public sealed class ConvertFactoryViewModel : ObservableObject, IDisposable, IDataErrorInfo
  {
    private const string FACTORY_FILETYPE_ASSET = "factory.filetype.factory_asset";
    /// <summary>
    /// Document interest that marks a layout template. For such a document AddInstances disables
    /// floor selection and CanConvertOccurrence adds its virtual and member checks; an assembly
    /// occurrence whose document carries this interest is never convertible.
    /// </summary>
    private const string FACTORY_FILETYPE_DESIGN_TEMPLATE_NAME = "factory.filetype.factory_layout_template";
    // Private mmeber to support public 'DefaultPublishLocation' property
    private string m_defaultPublishLocation;
    /// <summary>
    /// When true, which is the constructor default, ReplaceWithAsset swaps converted occurrences
    /// for asset instances. It also chooses which finished text StatusString shows.
    /// </summary>
    private bool m_bReplaceWithAssetInstance;
    /// <summary>
    /// Holds one node per distinct source file path, built by AddInstances; every eligible
    /// occurrence of that file is added to the node's Occurrences.
    /// </summary>
    private readonly List<ComponentNodeViewModel> m_children = new List<ComponentNodeViewModel>();
    /// <summary>
    /// Read through IsCanceled, which pumps pending messages first so that a Cancel click can be
    /// handled in the middle of a long synchronous loop.
    /// </summary>
    private bool m_bCancel;
    /// <summary>
    /// Outside the constructor this is changed only through Status, so that every dependent binding
    /// is refreshed.
    /// </summary>
    private StatusEnum m_status;

    /// <summary>
    /// Convert_Execute moves from eConvertNotStarted to eConvertStarted and then to
    /// eReplaceFinished; ReplaceWithAsset passes through eReplaceStarted; setting IsCanceled jumps
    /// straight to eReplaceFinished.
    /// </summary>
    internal enum StatusEnum { eConvertNotStarted, eConvertStarted, eConvertFinished, eReplaceStarted, eReplaceFinished };

    /// <summary>
    /// Display text of the preset plane. It is compared against resource strings, so only the six
    /// FloorPlanes entries take part in the plane logic.
    /// </summary>
    private string m_selectedFloorPlane;
    /// <summary>
    /// Filled by the constructor with the XY, XZ and YZ planes, each in a positive and a negative
    /// variant.
    /// </summary>
    private StringCollection m_floorPlanes = new StringCollection();

    /// <summary>
    /// Sign applied to the landing surface normal: true gives +1 and false gives -1. In preset mode
    /// it is derived from the selected plane name.
    /// </summary>
    private bool m_bFloorPlaneNormalPositive;
    private bool m_bUsePresetFloor;

    /// <summary>
    /// Raw offset text as typed. The parsed number lives in FloorPlaneOffsetValue, and null there
    /// means there is no usable offset.
    /// </summary>
    private string m_floorPlaneOffset;

    /// <summary>
    /// Parallel to m_simplifyOptions: index 0 of both lists is the "None" entry, and
    /// LoadSimplifyOptions fills the rest in pairs.
    /// </summary>
    private StringCollection m_simplifyOptionsPaths = new StringCollection();
    private StringCollection m_simplifyOptions = new StringCollection();

    /// <summary>
    /// Indicating whether conversion has not started yet
    /// </summary>
    public bool CanConvert
    {
      get
      {
        // Nothing shown resets the status to eConvertNotStarted, so once a conversion starts this
        // stays false for the life of the dialog.
        return m_status == StatusEnum.eConvertNotStarted;
      }
    }

    public StringCollection SimplifyOptionsPaths
    {
      get { return m_simplifyOptionsPaths; }
    }

    public StringCollection SimplifyOptions
    {
      get { return m_simplifyOptions; }
    }

    public StringCollection FloorPlanes
    {
      get { return m_floorPlanes; }
    }


    public string SelectedFloorPlane
    {
      get { return m_selectedFloorPlane; }
      // Raises no PropertyChanged. When floor selection is allowed it refreshes the view, and
      // ShowSelectedWorkPlane also re-derives FloorPlaneNormalPositive from the new name.
      set
      {
        if (m_selectedFloorPlane != value)
        {
          m_selectedFloorPlane = value;
          if (CanSelectFloor)
            ShowSelectedWorkPlane();
        }
      }
    }

    /// <summary>
    /// AddInstances sets this to false for layout templates. It guards every work plane and camera
    /// change made here.
    /// </summary>
    public bool CanSelectFloor { get; set; }

    public bool FloorPlaneNormalPositive
    {
      get { return m_bFloorPlaneNormalPositive; }
      set
      {
        if (m_bFloorPlaneNormalPositive != value)
        {
          m_bFloorPlaneNormalPositive = value;
          OnPropertyChanged("FloorPlaneNormalPositive");
        }
      }
    }

    public bool UsePresetFloor
    {
      get { return m_bUsePresetFloor; }
      set
      {
        // Turning preset mode on stops interactive picking, takes the sign from the name (PosX,
        // PosY or PosZ give positive) and shows the plane. Turning it off resets the sign to
        // positive, restores the cached plane visibility and asks the host to start picking.
        if (m_bUsePresetFloor != value)
        {
          m_bUsePresetFloor = value;
          OnPropertyChanged("UsePresetFloor");

          if (m_bUsePresetFloor)
          {
            // Any picked plane is discarded in both directions. Once preset mode is turned off
            // again, Convert_CanExecute therefore waits for a fresh pick.
            FloorPlaneSelected = false;
            // For example, ConvertFactory_XZ_NegY makes this false.
            FloorPlaneNormalPositive =
              ((m_selectedFloorPlane == Properties.Resources.ConvertFactory_YZ_PosX) ||
                (m_selectedFloorPlane == Properties.Resources.ConvertFactory_XZ_PosY) ||
                (m_selectedFloorPlane == Properties.Resources.ConvertFactory_XY_PosZ));
            if (DoStopSelectFloorPlane != null)
              DoStopSelectFloorPlane();
            ShowSelectedWorkPlane();
          }
          else
          {
            FloorPlaneSelected = false;
            FloorPlaneNormalPositive = true;
            RestoreWorkPlaneVisiblitity();
            if (DoSelectFloorPlane != null)
              DoSelectFloorPlane();
          }
        }
      }
    }

    public string FloorPlaneOffset
    {
      get { return m_floorPlaneOffset; }
      set
      {
        if (m_floorPlaneOffset != value)
        {
          m_floorPlaneOffset = value;
          OnPropertyChanged("FloorPlaneOffset");
          // Empty or whitespace text clears the value to null. In picked mode that both blocks
          // Convert_CanExecute and makes the indexer report an offset error.
          if (!string.IsNullOrWhiteSpace(value))
          {
            // The expression is evaluated with centimetres as the default unit. If it cannot be
            // evaluated, null comes back and FloorPlaneOffsetValue keeps its previous number.
            object floorPlaneOffset = Autodesk.Factory.Core.AssetVariant.Utilities.AssetVariantsHelper.
              GetParameterDatabaseValueFromExpression(value, "cm", null);
            // The host is notified only when the number changes. For example, retyping "1" as "1
            // cm" gives the same value and triggers no update.
            if (floorPlaneOffset != null && FloorPlaneOffsetValue != (double)floorPlaneOffset)
            {
              FloorPlaneOffsetValue = (double)floorPlaneOffset;
              if (DoUpdateFloorPlaneOffset != null)
                DoUpdateFloorPlaneOffset();
            }
          }
          else
            FloorPlaneOffsetValue = null;
        }
      }
    }

    public double? FloorPlaneOffsetValue { get; set; }

    /// <summary>
    /// Cleared each time UsePresetFloor changes. In picked mode Convert_CanExecute requires it to
    /// be true.
    /// </summary>
    public bool FloorPlaneSelected { get; set; }

    /// <summary>
    /// Used only when UsePresetFloor is false. Together with FloorPlaneNormal it is given in
    /// assembly space and mapped into component space per asset.
    /// </summary>
    public Point FloorPlanePosition { get; set; }

    public UnitVector FloorPlaneNormal { get; set; }

    /// <summary>
    /// Sets the number and the display text directly without parsing, for callers that already hold
    /// both. It notifies the host even when the value is unchanged.
    /// </summary>
    public void SetFloorPlaneOffset(double dValue, string strDisplayValue)
    {
      FloorPlaneOffsetValue = dValue;
      m_floorPlaneOffset = strDisplayValue;
      OnPropertyChanged("FloorPlaneOffset");
      if (DoUpdateFloorPlaneOffset != null)
        DoUpdateFloorPlaneOffset();
    }

    /// <summary>
    /// Cached visibility of the first three assembly work planes: index 1 goes to YZVisible, 2 to
    /// XZVisible and 3 to XYVisible. RestoreWorkPlaneVisiblitity writes these values back.
    /// </summary>
    private bool YZVisible { get; set; }

    private bool XZVisible { get; set; }

    private bool XYVisible { get; set; }

    public string StatusString
    {
      get
      {
        // Returns empty for eConvertNotStarted and eConvertFinished. After a run the text depends
        // on whether replacement was requested.
        if (m_status == StatusEnum.eConvertStarted)
          return Properties.Resources.ConvertFactory_ConvertProgress;
        else if (m_status == StatusEnum.eReplaceStarted)
          return Properties.Resources.ConvertFactory_ReplaceProgress;
        else if (m_status == StatusEnum.eReplaceFinished)
          return m_bReplaceWithAssetInstance ? Properties.Resources.ConvertFactory_ReplaceFinished : Properties.Resources.ConvertFactory_ConvertFinished;
        return string.Empty;
      }
    }

    public int NumOfComponentsToConvert
    {
      get
      {
        // Recounted from the Convert flags on every read, so it tracks checkbox changes. The
        // Status setter raises its change notification.
        int numOfComponent = 0;
        foreach (ComponentNodeViewModel node in m_children)
        {
          if (node.Convert)
            ++numOfComponent;
        }
        return numOfComponent;
      }
    }

    public int NumOfComponentsConverted
    {
      get { return m_numOfComponentsConverted; }
      set
      {
        m_numOfComponentsConverted = value;
        OnPropertyChanged("NumOfComponentsConverted");
        // Pumping the message loop lets the progress bar repaint while the publish or replace loop
        // runs on the UI thread.
        System.Windows.Forms.Application.DoEvents();
      }
    }

    private int m_numOfComponentsConverted;

    public bool ShowProgressBar
    {
      get
      {
        return (m_status == StatusEnum.eConvertStarted || m_status == StatusEnum.eReplaceStarted);
      }
    }

    /// <summary>
    /// Convert_Execute does nothing until this is true. The constructor starts it at false.
    /// </summary>
    public bool IsValidated { get; set; }

    internal StatusEnum Status
    {
      get { return m_status; }
      set
      {
        // Every property derived from the status is raised here, so all bindings update together
        // before messages are pumped.
        m_status = value;
        OnPropertyChanged("StatusString");
        OnPropertyChanged("ShowProgressBar");
        OnPropertyChanged("NumOfComponentsToConvert");
        OnPropertyChanged("NumOfComponentsConverted");
        OnPropertyChanged("CancelCloseButtonText");
        OnPropertyChanged("CanConvert");
        System.Windows.Forms.Application.DoEvents();
      }
    }

    public bool IsCanceled
    {
      get 
      {
        // Pending UI messages are processed first, so a Cancel click queued during a loop can set
        // the flag before it is read.
        System.Windows.Forms.Application.DoEvents();
        return m_bCancel; 
      }
      set
      { 
        m_bCancel = value;
        // Any assignment, even false, ends the run in eReplaceFinished, which turns the button
        // into Close.
        Status = StatusEnum.eReplaceFinished;
      }
    }

    /// <summary>
    /// Host callbacks. Each call site checks for null first, so an unset delegate makes its command
    /// a no-op.
    /// </summary>
    public System.Action DoConvert { get; set; }

    public System.Action DoHelp { get; set; }

    public System.Action DoSelectFloorPlane { get; set; }

    public System.Action DoStopSelectFloorPlane { get; set; }

    public System.Action DoFlipFloorPlane { get; set; }

    public System.Action DoMeasure { get; set; }

    public System.Action DoUpdateFloorPlaneOffset { get; set; }

    public System.Action DoEditSimplifyOption { get; set; }

    public System.Action DoStopCommand { get; set; }

    public string EditingSimplifyOption { get; set; }

    /// <summary>
    /// Shared by every PublishAsset call; its PublishInput is overwritten for each node.
    /// </summary>
    public PublishContext PublishContext { get; private set; }
    
    public FDInventorPublishIO PublishIO { get; private set; }
    
    public List<ComponentNodeViewModel> Children { get { return m_children; } }

    public bool ReplaceWithAssetInstance
    {
      get { return m_bReplaceWithAssetInstance; }
      set
      {
        // Change notification is raised so the bound checkbox stays in sync.
        m_bReplaceWithAssetInstance = value; OnPropertyChanged("ReplaceWithAssetInstance");
      }
    }

    public PublishDestinationViewModel PublishDestinationViewModel { get; private set; }

    public AssetPropertiesDataModel DefaultAssetPropertiesDataModel { get; private set; }

    /// <summary>
    /// Shared and the Default* target properties below are a snapshot taken by
    /// SetPublishTargetInfo. Nodes without a custom location publish to this snapshot.
    /// </summary>
    public bool Shared { private set; get; }

    public BrowserNodeViewModel DefaultSelectedNodeViewModel { get; set; }

    public PublishTargetType DefaultPublishTarget { get; private set; }

    public AssetDataSource DefaultTargetDataSource { get; private set; }

    public string DefaultTargetCategoryPath { get; private set; }

    public Category DefaultSelectedCategory { get; private set; }

    public string DefaultPublishLocation
    {
      get
      {
        // Evaluated the first time
        if (String.IsNullOrEmpty(m_defaultPublishLocation))
        {
          m_defaultPublishLocation = PublishDestinationViewModel.TargetCategoryRelativePath;
          DefaultSelectedNodeViewModel = PublishDestinationViewModel.CurrentTreeViewModel.AllContainingChildren.FirstOrDefault(p => p.IsSelected);
        }
        return m_defaultPublishLocation;
      }
      set
      {
        m_defaultPublishLocation = value;
        OnPropertyChanged("DefaultPublishLocation");
      }
    }

    public string CancelCloseButtonText
    {
      get
      {
        // Close once the run has finished or been cancelled, Cancel otherwise.
        return m_status == StatusEnum.eReplaceFinished?Properties.Resources.ConvertFactory_Close:Properties.Resources.ConvertFactory_Cancel; 
      }
    }
    
    /// <summary>
    /// The highlight currently shown in the assembly. It is cleared before it is rebuilt and when
    /// the view model is disposed.
    /// </summary>
    private HighlightSet m_highlightSet; 


    public void SelectAll(bool bSelect)
    {
      foreach (ComponentNodeViewModel node in m_children)
        node.Convert = bSelect;
    }

    /// <summary>
    /// Replaces the highlight with all occurrences of one node. While a subassembly is being edited
    /// in place, ActiveOccurrence is set and the node's occurrences live in that subassembly. Each
    /// one is turned into a proxy through the active occurrence so that it highlights in the
    /// top-level assembly, and results that are not proxies are skipped.
    /// </summary>
    public void RebuildHighlightSet(ComponentNodeViewModel node)
    {
      ClearHighlightSet();

      // The active document is expected to be an assembly here.
      AssemblyDocument assemblyDoc = Common.Global.InventorApplication.ActiveDocument as AssemblyDocument;
      ComponentOccurrence occurrence = assemblyDoc.ComponentDefinition.ActiveOccurrence;
      m_highlightSet = assemblyDoc.CreateHighlightSet();
      // The highlight color is applied only when the utility returns one; otherwise the set keeps
      // its default color.
      Color color = FactoryCommonUtility.InvFileUtils.GetHighlightColor();
      if (color != null)
        m_highlightSet.Color = color;
      foreach (ComponentOccurrence occ in node.Occurrences)
      {
        if (occurrence == null)
          m_highlightSet.AddItem(occ);
        else
        {
          object newObj;
          occurrence.CreateGeometryProxy(occ, out newObj);
          if (newObj is ComponentOccurrenceProxy)
            m_highlightSet.AddItem(newObj as ComponentOccurrenceProxy);
        }
      }
    }

    public void ClearHighlightSet()
    {
      if (m_highlightSet != null)
      {
        m_highlightSet.Clear();
        m_highlightSet = null;
      }
    }

    /// <summary>
    /// Order matters here. AddInstances sets CanSelectFloor before CacheWorkPlaneVisiblitity and
    /// the SelectedFloorPlane setter run, and both of those are guarded by it.
    /// </summary>
    public ConvertFactoryViewModel(Document document, PublishContext context, FDInventorPublishIO publishIO)
    {
      
      var dataModel = new AssetPropertiesDataModel();
      // Load defaults from iproperty first
      var data = new Autodesk.Factory.Core.AssetService.Objects.SerializableStringDictionary();
      // The document's definition properties become the defaults. File subtype and part number are
      // excluded from the copy, so later default edits leave each node's own values alone.
      PropertyUtils.LoadDefintionProperties(data, document);
      dataModel.CopyDefinitionPropertiesFrom(data);

      DefaultAssetPropertiesDataModel = new AssetPropertiesDataModel();
      dataModel.CopyToExceptFileSubtypeAndPartNumber(DefaultAssetPropertiesDataModel);
     
      LoadSimplifyOptions();

      AddInstances(document);
      CacheWorkPlaneVisiblitity();
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_XY_PosZ);
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_XY_NegZ);
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_XZ_PosY);
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_XZ_NegY);
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_YZ_PosX);
      m_floorPlanes.Add(Properties.Resources.ConvertFactory_YZ_NegX);
      // The backing field starts as null, so this setter runs ShowSelectedWorkPlane, which shows
      // the XY plane and sets the sign to positive.
      SelectedFloorPlane = Properties.Resources.ConvertFactory_XY_PosZ;
      // Backing fields are written directly from here on, so no host callback fires and no
      // selection mode is switched while the object is still being built.
      m_bFloorPlaneNormalPositive = true;
      m_bUsePresetFloor = true;
      m_floorPlaneOffset = Properties.Resources.ConvertFactory_DefaultFloorPlaneOffset;
      FloorPlaneOffsetValue = 0;
      FloorPlaneSelected = false;

      m_status = StatusEnum.eConvertNotStarted;

      PublishContext = context;
      PublishIO = publishIO;
      PublishDestinationViewModel = new PublishDestinationViewModel(PublishContext);
      // Takes the initial default publish target from the destination view model.
      SetPublishTargetInfo();

      m_bReplaceWithAssetInstance = true;

      IsValidated = false;

      m_bCancel = false;
    }

    public void Dispose()
    {
      // Clears the highlight so that none stays behind in the assembly view after the dialog
      // closes.
      ClearHighlightSet();
      PublishDestinationViewModel.Dispose();
      GC.SuppressFinalize(this);
    }

    #region Methods
    private void LoadSimplifyOptions()
    {
      // "None" goes first in both lists so that display names and paths stay aligned by index.
      m_simplifyOptionsPaths.Add(Properties.Resources.ConvertFactory_SimplifyOptions_None);
      m_simplifyOptions.Add(Properties.Resources.ConvertFactory_SimplifyOptions_None);
      FactoryCommonDataObject.SimplifyOptions.LoadSimplifyOptions(m_simplifyOptionsPaths, m_simplifyOptions);
    }

    /// <summary>
    /// Works in two passes. The first collects the file paths of selected occurrences that pass all
    /// filters, including being a direct child of the edit target. The second walks the occurrences
    /// of the given document and groups the eligible ones by file. For example, if bolt.ipt has
    /// three occurrences and one is selected, the result is one node with three occurrences and
    /// Convert set to true.
    /// </summary>
    private void AddInstances(Document document)
    {

      bool isFactoryLayoutTemplate = document.DocumentInterests.HasInterest(FACTORY_FILETYPE_DESIGN_TEMPLATE_NAME);
      // Floor selection is allowed only outside layout templates, and the same flag is passed on
      // as the conversion filter.
      CanSelectFloor = !isFactoryLayoutTemplate;

      AssemblyDocument assemblyDoc = Common.Global.InventorApplication.ActiveDocument as AssemblyDocument;
      ComponentOccurrence occurrence = assemblyDoc.ComponentDefinition.ActiveOccurrence;

      SelectSet selectSet = assemblyDoc.SelectSet;
      int size = selectSet.Count;
      List<string> selectedFilePaths = new List<string>();
      // SelectSet indexing is 1-based, hence the loop from 1 to Count.
      for (int i = 1; i <= size; i++)
      {
        ComponentOccurrence selectedCompOcc = selectSet[i] as ComponentOccurrence;
        if (selectedCompOcc != null && !selectedCompOcc.Suppressed && 
          !Autodesk.Factory.Common.Utility.Inv.ComponentUtils.IsOccurrenceUnresolved(selectedCompOcc) &&
          Autodesk.Factory.Common.Utility.Inv.ComponentUtils.IsDirectChildOfEditTarget(occurrence, selectedCompOcc) &&
          CanConvertOccurrence(selectedCompOcc, occurrence, isFactoryLayoutTemplate))
        {
          Document doc = selectedCompOcc.Definition.Document as Document;
          string fileFullPath = doc.FullFileName;
          // Each file path is recorded only once, however many of its occurrences are selected.
          if (selectedFilePaths.Find(p => p == fileFullPath) == null)
            selectedFilePaths.Add(fileFullPath);
        }
      }

      foreach (ComponentOccurrence occ in (document as AssemblyDocument).ComponentDefinition.Occurrences)
      {
        if (!occ.Suppressed && 
          !Autodesk.Factory.Common.Utility.Inv.ComponentUtils.IsOccurrenceUnresolved(occ) &&
          CanConvertOccurrence(occ, occurrence, isFactoryLayoutTemplate))
        {
          Document doc = occ.Definition.Document as Document;
          string fileFullPath = doc.FullFileName;
          // Occurrences of the same file join the existing node instead of creating a second one.
          ComponentNodeViewModel existingNode = m_children.Find(
            p => { return p.SourceComponentFileFullPath == fileFullPath; });
          if (existingNode != null)
          {
            existingNode.Occurrences.Add(occ);
          }
          else
          {
            ComponentNodeViewModel node = new ComponentNodeViewModel(this, PublishContext, fileFullPath);
            // Only files that had a qualifying selected occurrence start out checked for
            // conversion.
            node.Convert = selectedFilePaths.Find(p => p == fileFullPath) != null;
            node.Occurrences.Add(occ);
            m_children.Add(node);
          }
        }
      }

    }

    /// <summary>
    /// Checks run in this order. Only part or assembly definitions pass, and substitute or virtual
    /// assembly definitions are rejected, as are assemblies marked as layout templates and
    /// associatively imported assemblies. When the flag is false, everything else is accepted. When
    /// it is true, virtual instances and member components are rejected as well.
    /// </summary>
    public static bool CanConvertOccurrence(ComponentOccurrence compOcc, ComponentOccurrence editTargetOcc, bool bInFactoryDesignDocument)
    {
      if (compOcc.DefinitionDocumentType != DocumentTypeEnum.kAssemblyDocumentObject &&
        compOcc.DefinitionDocumentType != DocumentTypeEnum.kPartDocumentObject)
        return false;


      if (compOcc.DefinitionDocumentType == DocumentTypeEnum.kAssemblyDocumentObject)
      {
        ObjectTypeEnum type = compOcc.Definition.Type;
        if (type == ObjectTypeEnum.kSubstituteComponentDefinitionObject ||
          type == ObjectTypeEnum.kVirtualComponentDefinitionObject)
          return false;

        AssemblyComponentDefinition assyDocDef = compOcc.Definition as AssemblyComponentDefinition;
        Document doc = assyDocDef.Document as Document;
        if (doc.DocumentInterests.HasInterest(FACTORY_FILETYPE_DESIGN_TEMPLATE_NAME))
          return false;
      }

      if (compOcc.HasAssociativeImportedComponent)
      {
        ImportedComponent importedComponent = compOcc.ImportedComponent;
        // The imported component type is compared as an integer against the imported-assembly
        // value.
        int importedComponentType = (int)importedComponent.Type;
        if ((int)ImportedComponentTypeEnum.ImportedAssemblyComponentObject == importedComponentType)
          return false;
      }
      if (!bInFactoryDesignDocument)
        return true;

      // The instance is checked through a proxy in the edit target's context when one can be made.
      // Without an edit target, or when no proxy results, the raw occurrence is checked instead.
      if (editTargetOcc != null)
      {
        object newObj;
        editTargetOcc.CreateGeometryProxy(compOcc, out newObj);
        ComponentOccurrenceProxy proxy = newObj as ComponentOccurrenceProxy;
        if (proxy != null)
        {
          ComponentInstance instance = new ComponentInstance(proxy.NativeObject);
          return ((instance.InstanceType != ComponentInstanceType.Virtual &&
            instance.ComponentType != ComponentTypeEnum.MemberComponent));
        }
      }
      ComponentInstance inst = new ComponentInstance(compOcc);
      return ((inst.InstanceType != ComponentInstanceType.Virtual && 
        (inst.ComponentType != ComponentTypeEnum.MemberComponent)));
    }

    /// <summary>
    /// Publishes one node's document. It returns false without doing any work if the run was
    /// cancelled, and false if the write throws. On success it stores the new family id on the node
    /// and advances the progress counter.
    /// </summary>
    public bool PublishAsset(Document document, ComponentNodeViewModel nodeVM)
    {
      if (IsCanceled)
        return false;

      Trace.WriteLine(string.Format("Entering PublishAsset for {0}", nodeVM.SourceComponentFileFullPath));

      // add WorkPlane
      AddLandingSurfaceToAssetDocument(nodeVM, document);

      // create thumbnail
      string imagePath = FactoryCommonDataObject.Component.CreateComponentThumbnail(document);

      // The asset properties edited in the dialog go on the document, where the publish reads them.
      PublishUtilitiesWrapper.Implementation.SetAssetPropertiesDataModel(document, nodeVM.AssetPropertiesDataModel);

      // Call Publish API
      PublishIO.Document = document;
      ((Autodesk.Factory.Core.AssetPublish.IO.IPublishIO)PublishIO).Read(PublishContext);

      // Initialize PublishInput with settings from ConvertFactoryView
      PublishContext.PublishInput.AssetName = nodeVM.AssetName;
      // The thumbnail is loaded from the temporary image file, and the file is deleted after a
      // successful write.
      PublishContext.PublishInput.AssetThumbnail = BitmapUtil.GetImageSourceFromFile(imagePath);
      PublishContext.PublishInput.OriginalFamily = nodeVM.OriginalFamily;
      // PublishContext is shared, so the family id is reset before the write. The id read back
      // afterwards then cannot come from a previous node; if the write leaves it empty,
      // ReplaceWithAsset skips the node.
      PublishContext.PublishInput.FamilyID = Guid.Empty;

      PublishContext.PublishInput.SimplifyFileStructure = nodeVM.Simplify;
      PublishContext.PublishInput.SimplifyOptionFilePath = nodeVM.SelectedSimplifyOptionFilePath;


      // A node's own location overrides the defaults captured by SetPublishTargetInfo.
      if (nodeVM.HasCustomPublishLocation)
      {
        PublishContext.PublishInput.Shared = nodeVM.Shared;
        PublishContext.PublishInput.TargetDataSource = nodeVM.TargetDataSource;
        PublishContext.PublishInput.TargetCategoryPath = nodeVM.TargetCategoryPath;
      }
      else
      {
        PublishContext.PublishInput.Shared = Shared;
        PublishContext.PublishInput.TargetDataSource = DefaultTargetDataSource;
        PublishContext.PublishInput.TargetCategoryPath = DefaultTargetCategoryPath;
      }

      try
      {
        // A temporary publish directory is generated for this publish, and its parent folder is
        // removed again after the write.
        PublishContext.GenerateTempPublishDirectory();
        ((Autodesk.Factory.Core.AssetPublish.IO.IPublishIO)PublishIO).Write(PublishContext);
        DeleteTempPublishDirectory();
        // delete temporarily generated image file for AssetThumbnail
        try
        {
          // Failing to delete the thumbnail file is ignored and does not turn a successful publish
          // into a failure.
          if (System.IO.File.Exists(imagePath))
            System.IO.File.Delete(imagePath);
        }
        catch (System.Exception) { }

      }
      catch (AssetPublishException)
      {
        // Publish failures and all other exceptions both give false, and the node's FamilyId keeps
        // its previous value.
        return false;
      }
      catch (System.Exception)
      {
        return false;
      }

      nodeVM.FamilyId = PublishContext.PublishInput.FamilyID;
      ++NumOfComponentsConverted;
      Trace.WriteLine(string.Format("Leaving PublishAsset..."));
      return true;
    }

    /// <summary>
    /// Uses the first occurrence's transformation. The inverse matrix maps assembly-space data into
    /// the component's own space.
    /// </summary>
    private void AddLandingSurfaceToAssetDocument(ComponentNodeViewModel nodeVM, Document document)
    {
      // AddInstances creates each node with one occurrence already added, so index 0 exists.
      ComponentOccurrence occurrence = nodeVM.Occurrences[0];
      Matrix matrix = occurrence.Transformation;
      matrix.Invert();
      TransientGeometry transientGeometry = Common.Global.InventorApplication.TransientGeometry;

      UnitVector landingSurfaceNormal = null;
      Point landingSurfacePosition = null;
      if (UsePresetFloor)
      {
        Vector translation = occurrence.Transformation.Translation;
        // In preset mode the normal is the chosen axis with its sign flipped; for example, XY_PosZ
        // with a positive sign gives (0, 0, -1).
        int normalSign = FloorPlaneNormalPositive?1: -1;
        if (SelectedFloorPlane == Properties.Resources.ConvertFactory_XY_PosZ ||
          SelectedFloorPlane == Properties.Resources.ConvertFactory_XY_NegZ)
        {
          landingSurfaceNormal = transientGeometry.CreateUnitVector(0.0f, 0.0f, -1 * normalSign);
          // Only the translation component along the normal axis is kept. For example, a
          // translation of (5, 3, 2) with an XY plane becomes (0, 0, 2).
          translation.X = 0.0f;
          translation.Y = 0.0f;
        }
        else if (SelectedFloorPlane == Properties.Resources.ConvertFactory_XZ_PosY ||
          SelectedFloorPlane == Properties.Resources.ConvertFactory_XZ_NegY)
        {
          landingSurfaceNormal = transientGeometry.CreateUnitVector(0.0f, -1 * normalSign, 0.0f);
          translation.X = 0.0f;
          translation.Z = 0.0f;
        }
        else if (SelectedFloorPlane == Properties.Resources.ConvertFactory_YZ_PosX ||
          SelectedFloorPlane == Properties.Resources.ConvertFactory_YZ_NegX)
        {
          landingSurfaceNormal = transientGeometry.CreateUnitVector(-1 * normalSign, 0.0f, 0.0f);
          translation.Y = 0.0f;
          translation.Z = 0.0f;
        }

        landingSurfaceNormal.TransformBy(matrix);
        translation.TransformBy(matrix);
        // The mapped translation is negated to give the surface position in component space.
        landingSurfacePosition = transientGeometry.CreatePoint(-translation.X, -translation.Y, -translation.Z);
      }
      else
      {
        // In picked mode the picked normal is negated, and both it and the picked position are
        // mapped through the inverse matrix.
        landingSurfaceNormal =
          transientGeometry.CreateUnitVector(-FloorPlaneNormal.X, -FloorPlaneNormal.Y, -FloorPlaneNormal.Z);
        landingSurfaceNormal.TransformBy(matrix);

        landingSurfacePosition =
          transientGeometry.CreatePoint(FloorPlanePosition.X, FloorPlanePosition.Y, FloorPlanePosition.Z);
        landingSurfacePosition.TransformBy(matrix);
      }

        

      FactoryCommonDataObject.Component.AddLandingSurfaceToConvertedAssetDocument(document, landingSurfacePosition, landingSurfaceNormal);

    }

    public void ReplaceWithAsset()
    {
      // When replacement is off, this returns at once and leaves the status unchanged.
      if (!ReplaceWithAssetInstance)
        return;

      NumOfComponentsConverted = 0;
      Status = StatusEnum.eReplaceStarted;
      // Only nodes that are checked, published successfully and hold a family id are replaced. The
      // counter advances once per node, not once per occurrence.
      foreach (ComponentNodeViewModel nodeVM in m_children)
      {
        // Returning here needs no status change, because setting IsCanceled already moved the
        // status to eReplaceFinished.
        if (IsCanceled)
          return;
        
        if (nodeVM.Convert && nodeVM.Status == ComponentNodeViewModel.ConvertStatusEnum.eSuccess && 
          nodeVM.FamilyId != Guid.Empty)
        {
          Trace.WriteLine(string.Format("Entering ReplaceWithAsset for {0}", nodeVM.SourceComponentFileFullPath));
          // Replace with asset instance
          string strFamilyId = nodeVM.FamilyId.ToString();
          foreach (ComponentOccurrence occurrence in nodeVM.Occurrences)
            Host.FactoryDataModelHandler.UpgradeNativeObjectToFactoryInstance(occurrence, strFamilyId);
          ++NumOfComponentsConverted;
          Trace.WriteLine(string.Format("Leaving ReplaceWithAsset..."));
        }
      }
      Status = StatusEnum.eReplaceFinished;
    }
    #endregion


    internal void ApplyChanges()
    {
      // Lets each node apply its own pending edits.
      foreach (ComponentNodeViewModel node in m_children)
      {
        node.ApplyChanges();
      }
    }

    /// <summary>
    /// Collects the names of new assets, those with no OriginalFamily, that already exist by name
    /// in the target root category. Only cloud data sources are searched, so nodes targeting any
    /// other source add nothing. The category returned through out is not used.
    /// </summary>
    internal List<string> GetDuplicateAssets()
    {
      Category category = null;
      Category rootCategory = DefaultTargetDataSource is CloudAssetDataSource ? DefaultTargetDataSource.RootCategory : null;

      List<string> listDuplicateAssets = new List<string>();
      foreach (ComponentNodeViewModel node in m_children)
      {
        if (node.Convert && node.OriginalFamily == null)
        {
          if (node.HasCustomPublishLocation)
          {

            if (node.TargetDataSource is CloudAssetDataSource)
            {
              Family family = node.TargetDataSource.RootCategory.GetFamilyByName(node.AssetName, out category);
              if (family != null)
                listDuplicateAssets.Add(family.Name);
            }
          }
          else
          {
            if (rootCategory != null)
            {
              Family family = rootCategory.GetFamilyByName(node.AssetName, out category);
              if (family != null)
                listDuplicateAssets.Add(family.Name);
            }
          }
        }
      }
      return listDuplicateAssets;
    }

    internal List<ComponentNodeViewModel> GetRepublishedNodes()
    {
      // A checked node with an OriginalFamily republishes an existing asset instead of creating a
      // new one.
      List<ComponentNodeViewModel> republishedNodes = new List<ComponentNodeViewModel>();
      foreach (ComponentNodeViewModel node in m_children)
      {
        if (node.Convert && node.OriginalFamily != null)
        {
          republishedNodes.Add(node);
        }
      }
      return republishedNodes;
    }

    internal List<string> GetDirtyAndReadOnlyDocuments()
    {
      List<string> listDirtyAndReadOnlyDocuments = new List<string>();
      foreach (ComponentNodeViewModel node in m_children)
      {
        // Lists the source files of checked nodes that have unsaved changes and are read-only.
        if (node.Convert && node.SourceIsDirtyAndReadOnly)
        {
          listDirtyAndReadOnlyDocuments.Add(node.SourceComponentFileFullPath);
        }
      }
      return listDirtyAndReadOnlyDocuments;
    }

    internal List<string> GetNeedtoSaveDocuments()
    {
      List<string> needToSaveDocuments = new List<string>();
      foreach (ComponentNodeViewModel node in m_children)
      {
        // Lists the source files of checked nodes that need to be saved.
        if (node.Convert && node.NeedToSaveSource)
        {
          needToSaveDocuments.Add(node.SourceComponentFileFullPath);
        }
      }
      return needToSaveDocuments;
    }

    private void DeleteTempPublishDirectory()
    {
      try
      {
        // The whole parent folder of the temporary publish directory is deleted recursively.
        // Errors are ignored so that cleanup never fails a publish.
        var tempFolder = new DirectoryInfo(PublishContext.TemporaryPublishDirectory);
        if (tempFolder.Exists)
          tempFolder.Parent.Delete(true);
      }
      catch (System.Exception){ } //ignore exceptions in this attempt
    }

    /// <summary>
    /// Copies the destination view model's current choice into the Default* properties used by
    /// PublishAsset and GetDuplicateAssets.
    /// </summary>
    private void SetPublishTargetInfo()
    {
      //Set the current settings as default on Convert dialog
      Shared = PublishDestinationViewModel.Shared;
      DefaultPublishTarget = PublishDestinationViewModel.PublishTarget;
      DefaultTargetDataSource = PublishDestinationViewModel.TargetDataSource;
      DefaultTargetCategoryPath = PublishDestinationViewModel.TargetCategoryPath;
      DefaultSelectedCategory = PublishDestinationViewModel.SelectedCategory;
    }

    private void CacheWorkPlaneVisiblitity()
    {
      if (!CanSelectFloor)
        return;
      // The first three work planes of an assembly are its origin YZ, XZ and XY planes; this
      // collection is 1-based.
      WorkPlanes workPlanes = (Common.Global.InventorApplication.ActiveDocument as AssemblyDocument).ComponentDefinition.WorkPlanes;
      YZVisible = workPlanes[1].Visible;
      XZVisible = workPlanes[2].Visible;
      XYVisible = workPlanes[3].Visible;
    }

    internal void RestoreWorkPlaneVisiblitity()
    {
      if (!CanSelectFloor)
        return;
      WorkPlanes workPlanes = (Common.Global.InventorApplication.ActiveDocument as AssemblyDocument).ComponentDefinition.WorkPlanes;
      workPlanes[1].Visible = YZVisible;
      workPlanes[2].Visible = XZVisible;
      workPlanes[3].Visible = XYVisible;
    }

    private void ShowSelectedWorkPlane()
    {
      if (!CanSelectFloor)
        return;
      // The view matrix starts as identity. The upper diagonal is cleared and refilled with a
      // signed permutation for the chosen plane. For example, XY_NegZ gives a diagonal of 1, -1,
      // -1 and 1.
      Matrix matrix = Common.Global.InventorApplication.TransientGeometry.CreateMatrix();
      matrix.set_Cell(1, 1, 0.0f);
      matrix.set_Cell(2, 2, 0.0f);
      matrix.set_Cell(3, 3, 0.0f);
      matrix.set_Cell(4, 4, 1.0f);

      int nIndex = 3;
      double dSign = 1.0f;
      if (m_selectedFloorPlane == Properties.Resources.ConvertFactory_YZ_PosX ||
        m_selectedFloorPlane == Properties.Resources.ConvertFactory_YZ_NegX)
      {
        nIndex = 1;
        FloorPlaneNormalPositive = m_selectedFloorPlane == Properties.Resources.ConvertFactory_YZ_PosX;
        dSign = FloorPlaneNormalPositive ? 1.0f : -1.0f;

        matrix.set_Cell(1, 3, dSign);
        matrix.set_Cell(2, 1, dSign);
        matrix.set_Cell(3, 2, dSign);
      }
      else if (m_selectedFloorPlane == Properties.Resources.ConvertFactory_XZ_PosY ||
        m_selectedFloorPlane == Properties.Resources.ConvertFactory_XZ_NegY)
      {
        nIndex = 2;
        FloorPlaneNormalPositive = m_selectedFloorPlane == Properties.Resources.ConvertFactory_XZ_PosY;
        dSign = FloorPlaneNormalPositive ? 1.0f : -1.0f;
        matrix.set_Cell(1, 1, -1.0f);
        matrix.set_Cell(2, 3, dSign);
        matrix.set_Cell(3, 2, dSign);
      }
      else
      {
        nIndex = 3;
        FloorPlaneNormalPositive = m_selectedFloorPlane == Properties.Resources.ConvertFactory_XY_PosZ;
        dSign = FloorPlaneNormalPositive ? 1.0f : -1.0f;
        matrix.set_Cell(1, 1, 1.0f);
        matrix.set_Cell(2, 2, dSign);
        matrix.set_Cell(3, 3, dSign);
      }

      WorkPlanes workPlanes = (Common.Global.InventorApplication.ActiveDocument as AssemblyDocument).ComponentDefinition.WorkPlanes;
      // Only the origin plane matching the choice is left visible; the other two are hidden.
      for (int j = 1; j <= 3; ++j)
        workPlanes[j].Visible = (j == nIndex);

      FactoryCommonUtility.CameraUtils.FitActiveView(matrix);
    }

    #region ICommands

    /// <summary>
    /// Returns a command that defines the action for the DefaultPublishLocationCommand
    /// </summary>
    public ICommand DefaultPublishLocationCommand
    {
      get
      {
        return new RelayCommand(DoDefaultPublishLocationCommand);
      }
    }

    /// <summary>
    /// The dialog is seeded with the current defaults, and the last chosen node is reselected. On
    /// OK the new target becomes the default, and the displayed path and node are updated. The node
    /// is then deselected and the component link cleared, so the next opening starts from the
    /// defaults. On Cancel the defaults stay unchanged.
    /// </summary>
    private void DoDefaultPublishLocationCommand()
    {
      PublishDestinationViewModel.Shared = Shared;
      PublishDestinationViewModel.PublishTarget = DefaultPublishTarget;
      PublishDestinationViewModel.CurrentTreeViewModel.AddSelectedNode(DefaultSelectedNodeViewModel, true);
      if (new PublishDestinationDlg(PublishDestinationViewModel).ShowDialogWithinMainWindow().Value)
      {
        // Set the current settings as default on Convert dialog
        SetPublishTargetInfo();
        DefaultSelectedNodeViewModel = PublishDestinationViewModel.CurrentTreeViewModel.AllContainingChildren.FirstOrDefault(p => p.IsSelected);
        DefaultPublishLocation = PublishDestinationViewModel.TargetCategoryRelativePath;
        PublishDestinationViewModel.ComponentNodeViewModel = null;
        DefaultSelectedNodeViewModel.IsSelected = false;
      }
    }

    /// <summary>
    /// Returns a command that defines the action for the DefaultAssetPropertiesCommand
    /// </summary>
    public ICommand DefaultAssetPropertiesCommand
    {
      get
      {
        return new RelayCommand(DefaultAssetProperties_Execute);
      }
    }

    /// <summary>
    /// Edits the default properties. On OK the new defaults are copied to every node without custom
    /// properties, leaving file subtype and part number untouched.
    /// </summary>
    private void DefaultAssetProperties_Execute()
    {
      AssetPropertiesDialog form = new AssetPropertiesDialog(null, DefaultAssetPropertiesDataModel, null);
      
      if (form.ShowDialog() == DialogResult.OK)
      {
        foreach (var node in Children)
        {
          if (node.HasCustomAssetProperties)
            continue;
          DefaultAssetPropertiesDataModel.CopyToExceptFileSubtypeAndPartNumber(node.AssetPropertiesDataModel);
        }
      }
    }

    /// <summary>
    /// Returns a command that defines the action for the SelectWorkPlane 
    /// </summary>
    public ICommand SelectFloorPlaneCommand
    {
      get
      {
        return new RelayCommand(SelectFloorPlane_Execute);
      }
    }

    private void SelectFloorPlane_Execute()
    {
      if (DoSelectFloorPlane != null)
        DoSelectFloorPlane();
    }

    /// <summary>
    /// Returns a command that defines the action for the FlipWorkPlane
    /// </summary>
    public ICommand FlipFloorPlaneCommand
    {
      get
      {
        return new RelayCommand(FlipFloorPlane_Execute);
      }
    }

    private void FlipFloorPlane_Execute()
    {
      if (DoFlipFloorPlane != null)
        DoFlipFloorPlane();
    }

    /// <summary>
    /// Returns a command that defines the action for the MeasureCommand
    /// </summary>
    public ICommand MeasureCommand
    {
      get
      {
        return new RelayCommand(Measure_Execute);
      }
    }
    private void Measure_Execute()
    {
      if (DoMeasure != null)
        DoMeasure();
    }

    /// <summary>
    /// Returns a command that defines the action for the ConvertCommand
    /// </summary>
    public ICommand ConvertCommand
    {
      get
      {
        return new RelayCommand(Convert_Execute, Convert_CanExecute);
      }
    }

    private void Convert_Execute()
    {
      // IsValidated must be set by the caller first, or the command does nothing.
      if (!IsValidated)
        return;

      if (DoConvert != null)
      {
        // DoConvert runs synchronously between the two status changes. Afterwards the button reads
        // Close and CanConvert stays false.
        Status = StatusEnum.eConvertStarted;
        DoConvert();
        Status = StatusEnum.eReplaceFinished;
      }
    }

    /// <summary>
    /// Conversion is enabled only before any run, and only with a complete floor definition in
    /// picked mode (a picked plane and a valid offset). At least one node must be checked, and
    /// every checked node needs a valid asset name. For example, one checked node with an invalid
    /// name disables the command.
    /// </summary>
    private bool Convert_CanExecute()
    {
      if (m_status != StatusEnum.eConvertNotStarted)
        return false;

      if (!UsePresetFloor && (!FloorPlaneSelected || FloorPlaneOffsetValue == null))
        return false;

      if (m_children.Count == 0)
        return false;
      if (m_children.Find(p =>
      {
        return p.Convert;
      }) == null)
        return false;
      if (m_children.Find(p =>
      {
        return p.Convert && !p.IsAssetNameValid();
      }) != null)
        return false;

      return true;
    }

    /// <summary>
    /// Returns a command that defines the action for the HelpCommand
    /// </summary>
    public ICommand HelpCommand
    {
      get
      {
        return new RelayCommand(Help_Execute);
      }
    }
    private void Help_Execute()
    {
      if (DoHelp != null)
        DoHelp();
    }


    #endregion

    #region IDataErrorInfo interface

    public string Error
    {
      // An empty string reports no error for the object as a whole.
      get { return ""; }
    }

    /// <summary>
    /// IDataErrorInfo implementation for validation rules.  
    /// </summary>
    public string this[string name]
    {
      // Only FloorPlaneOffset is validated, and only in picked mode, where a null parsed value
      // produces the error text.
      get
      {
        if (name == "FloorPlaneOffset")
        {
          if (!UsePresetFloor && FloorPlaneOffsetValue == null)
            return Properties.Resources.ConvertFactory_PlaneOffsetInvalid_Error;
        }

        return null;
      }
    }
    #endregion

  }
}
