/*
 * Hosts a WPF asset browser in a borderless WinForms form and connects it to the asset data
 * service. Initialize must run after construction. It sets static data-service options, loads the
 * local and file-system data sources, and binds a new view model to the hosted view. It then
 * subscribes to data source update messages and creates the native event handler by reflection,
 * giving that handler this form. The update messages come in pairs: the before-message stores a
 * browser state snapshot, and the after-message disposes it. A drag starts from a COM stream,
 * which is placed on a data object under a registered clipboard format.
 */
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Core.AssetService.Browser.ViewModels;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Browser;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Utils.Misc;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using AssetBrowserViews = Autodesk.Factory.Core.AssetService.Browser.Views;

namespace Autodesk.Factory.Common.UI
{
	public partial class AssetBrowserForm : CommonForm
	{		
		/// <summary>
		/// Registering the same format name always yields the same system-wide format id, so the
		/// drop target can recognise the stream.
		/// </summary>
		private const String CB_TRANSLATOR_CLIPBOARD_FORMAT = "CF_CBItemTranslator.INV";

		AssetBrowserViewModel browserViewModel;

		BrowserStateRestore browserStateRestore;

		// 007's AssetBrowserEventHandler (Autodesk.Factory.Common.Native, which references this assembly).
		IDisposable browserEventHandler;

		/// <summary>
		/// Default constructor
		/// </summary>
		public AssetBrowserForm()
		{
			try
			{
				InitializeComponent();
			}
			catch (System.Exception)
			{
				throw;
			}
		}

		public void Initialize()
		{
			ActiveVariants.CurrentAppType = "Inventor";
			AssetDataService.UseConnectorClasses = true;
			AssetDataService.AssetFilter = AssetDataFilter.InventorDesignFiles;

			// Loads two types of asset data sources.
			FactoryCore.AssetDataService.LoadDataSources(
				dataSourceType: DataSourceType.LocalResource | DataSourceType.SP3DFileSystem);

			// Built only after the data sources are loaded, from the same service instance the
			// loading used.
			browserViewModel = new AssetBrowserViewModel(FactoryCore.AssetDataService);
			
			(browserViewHost.Child as AssetBrowserViews.AssetBrowserView).DataContext = browserViewModel;

			// Registers UI updating message handlers.
			FactoryCore.Messenger.Register("DataSourceBeforeUpdate", DataSourceBeforeUpdate);
			FactoryCore.Messenger.Register<AssetInfoViewModel>("DataSourceUpdated", DataSourceUpdated);

			// The browser's events go to 007's handler, which drags and places families through this form.
			Type handlerType = Type.GetType("Autodesk.Factory.Common.AssetBrowserEventHandler, Autodesk.Factory.Common.Native", true);
			// Passing true lets a non-public parameterless constructor be used.
			browserEventHandler = (IDisposable)Activator.CreateInstance(handlerType, true);
			// GetField(string) finds only public fields, so m_assetBrowserForm must be a public
			// instance field, or this call fails on a null FieldInfo.
			handlerType.GetField("m_assetBrowserForm").SetValue(browserEventHandler, this);
		}

		private void EditAsset(Autodesk.Factory.Core.AssetService.Objects.Family family)
		{ }

		private void DataSourceBeforeUpdate()
		{
			// Snapshot taken before the sources change; the cast yields null if the tree view
			// model is not a BrowserViewModel.
			browserStateRestore =
				new BrowserStateRestore(browserViewModel.AssetBrowserContext.AssetBrowserViewModel.TreeViewModel as BrowserViewModel);
		}

		private void DataSourceUpdated(AssetInfoViewModel assetInfoVM)
		{
			// Relies on DataSourceBeforeUpdate having run first, since the field is null
			// otherwise.
			browserStateRestore.Dispose();
			browserStateRestore = null;

			//Select current node
			if (assetInfoVM != null)
			{
				// If the parent is not a CategoryViewModel, null is assigned as the current
				// category.
				browserViewModel.AssetBrowserContext.CurrentCategoryViewModel = assetInfoVM.Parent as CategoryViewModel;
			}
		}

		private Autodesk.Factory.Utils.Misc.DragDropDataObject CreateDragDropDataObject(IStream stream)
		{
			ushort cfFormatId = WinAPI.RegisterClipboardFormat(CB_TRANSLATOR_CLIPBOARD_FORMAT);

			FORMATETC formatetc = new FORMATETC();
			DataFormats.Format format = DataFormats.GetFormat(cfFormatId);
			formatetc.cfFormat = (short)format.Id;
			formatetc.dwAspect = DVASPECT.DVASPECT_CONTENT;
			// -1 asks for all of the data rather than one page of it, and the null target device
			// (ptd) means device-independent data.
			formatetc.lindex = -1;
			formatetc.ptd = IntPtr.Zero;
			formatetc.tymed = TYMED.TYMED_ISTREAM;

			STGMEDIUM medium = new STGMEDIUM();
			// GetIUnknownForObject adds a COM reference to the stream; with pUnkForRelease null,
			// whoever owns the medium releases it.
			medium.unionmember = Marshal.GetIUnknownForObject(stream);
			medium.tymed = TYMED.TYMED_ISTREAM;
			medium.pUnkForRelease = null;

			Autodesk.Factory.Utils.Misc.DragDropDataObject dragDropDataObject = new Autodesk.Factory.Utils.Misc.DragDropDataObject();
			// Passing true for release hands ownership of the medium to the data object, under the
			// IDataObject convention.
			dragDropDataObject.SetData(ref formatetc, ref medium, true);

			return dragDropDataObject;
		}

		public void DoDragDrop(IStream stream)
		{
			System.Windows.Forms.DataObject dataObj = new System.Windows.Forms.DataObject(CreateDragDropDataObject(stream));
			// Control.DoDragDrop blocks until the drop finishes; every drop effect is offered.
			DoDragDrop(dataObj, DragDropEffects.All);
		}

		public void DoDragDrop(IntPtr iStreamPtr)
		{
			// Wraps the raw COM pointer as a managed IStream so the stream overload can do the
			// work.
			IStream stream = (IStream)Marshal.GetTypedObjectForIUnknown(iStreamPtr, typeof(IStream));
			DoDragDrop(stream);
		}

		/// <summary>
		/// Responds to the registered option changed event.
		/// </summary>
		public void OnApplicationOptionChange()
		{
			base.UpdateFont();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			DockableWindowChildAdapter.AdaptToDockableWindow(this);
		}

		/// <summary>
		/// Clean up resources before destroying the window.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);

			if (browserStateRestore != null)
				browserStateRestore.Dispose();

			// The reflected handler is disposed only on an explicit dispose, not from a finalizer.
			if (disposing && browserEventHandler != null)
				browserEventHandler.Dispose();
		}
	}
}
