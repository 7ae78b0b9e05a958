using System;
using Autodesk.Factory.Core.Events;
using Autodesk.Factory.Core.Main;
using Autodesk.Factory.Core.AssetService;
using Autodesk.Factory.Common.UI;
using Autodesk.Factory.Core.AssetService.Objects;

namespace Autodesk.Factory.Common
{
    /// <summary>
    /// Class for receiving and handling control events in AIR asset browser.
    /// </summary>
    internal sealed partial class AssetBrowserEventHandler : IDisposable
    {
        #region Memeber Fields
        /// <summary>
        /// Each handler is created once and kept so that StartWatch and StopWatch add and remove
        /// the same delegate instances.
        /// </summary>
        private EventHandler<BrowserEventArgs> m_dbClickEventHandler = null;
        private EventHandler<BrowserEventArgs> m_dndEventHandler = null;
        private EventHandler<BrowserEventArgs> m_assetPreviewEventHandler = null;
        private EventHandler<BrowserEventArgs> m_selectNodeEventHandler = null;
        private EventHandler<BrowserKeyEventArgs> m_keydownEventHandler = null;
        public AssetBrowserForm m_assetBrowserForm;
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor for initializing and registering the event handlers.
        /// </summary>
        public AssetBrowserEventHandler()
        {
            m_dbClickEventHandler = new EventHandler<BrowserEventArgs>(this.BrowserEvents_OnDoubleClick);
            m_dndEventHandler = new EventHandler<BrowserEventArgs>(this.BrowserEvents_OnStartDrag);
            m_assetPreviewEventHandler = new EventHandler<BrowserEventArgs>(this.BrowserEvents_OnAssetPreview);
            m_selectNodeEventHandler = new EventHandler<BrowserEventArgs>(this.BrowserEvents_OnSelectNode);
            m_keydownEventHandler = new EventHandler<BrowserKeyEventArgs>(this.BrowserEvents_OnKeyDown);
            //Register
            StartWatch();
        }

        #endregion

        #region Deconstructor
        private void Deregister()
        {
            StopWatch();
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// Method for starting watch by binding all handlers.
        /// </summary>
        public void StartWatch()
        {
            // Once subscribed, the event source keeps this object reachable until StopWatch or
            // Dispose removes the handlers.
            FactoryCore.AssetBrowserEvents.DoubleClicked += m_dbClickEventHandler;
            FactoryCore.AssetBrowserEvents.DragStarted += m_dndEventHandler;
            FactoryCore.AssetBrowserEvents.PreviewingAsset += m_assetPreviewEventHandler;
            FactoryCore.AssetBrowserEvents.NodeSelected += m_selectNodeEventHandler;
            FactoryCore.AssetBrowserEvents.OnKeyDown += m_keydownEventHandler;
        }

        /// <summary>
        /// Method for stopping watch by cancelling all bound handlers.
        /// </summary>
        public void StopWatch()
        {
            // Each removal takes off one subscription, so one StopWatch only balances one
            // StartWatch.
            FactoryCore.AssetBrowserEvents.DoubleClicked -= m_dbClickEventHandler;
            FactoryCore.AssetBrowserEvents.DragStarted -= m_dndEventHandler;
            FactoryCore.AssetBrowserEvents.PreviewingAsset -= m_assetPreviewEventHandler;
            FactoryCore.AssetBrowserEvents.NodeSelected -= m_selectNodeEventHandler;
            FactoryCore.AssetBrowserEvents.OnKeyDown -= m_keydownEventHandler;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Method triggered by start-drag event, starts dragging a family.
        /// </summary>
        private void BrowserEvents_OnStartDrag(Object o, BrowserEventArgs e)
        {
            if (e.DataObject is Family family)
            {
                // m_assetBrowserForm must be assigned before the first drag on a family, or this
                // throws NullReferenceException; drags of anything else are ignored.
                m_assetBrowserForm.DoDragDrop(DataObjectWrapper.Wrap(family));
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Internal method used by both IDisposable implementation.
        /// </summary>
        /// <param name="isDisposing">Value to tell whether disposing or finalizing.</param>
        protected void Dispose(bool isDisposing)
        {
            // Unsubscribing runs only on explicit disposal; with isDisposing false nothing is
            // released.
            if (isDisposing)
            {
                //Deregister
                StopWatch();
            }
        }

        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
        #endregion
    }
}
