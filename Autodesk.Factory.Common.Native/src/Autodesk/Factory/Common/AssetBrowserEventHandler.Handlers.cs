// The other half of AssetBrowserEventHandler (missing from the sources): the four handlers that the
// constructor subscribes beside the drag handler, written from their names and the drag handler.
using System.Windows.Forms;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Events;

namespace Autodesk.Factory.Common
{
    internal sealed partial class AssetBrowserEventHandler
    {
        /// <summary>The browser node last selected; key presses act on it.</summary>
        private object m_selectedNode;

        /// <summary>
        /// Method triggered by double-click, places a family the way a drag does: the family goes to
        /// the form's drag-and-drop, and the host's drop puts it into the active document.
        /// </summary>
        private void BrowserEvents_OnDoubleClick(object o, BrowserEventArgs e)
        {
            BrowserEvents_OnStartDrag(o, e);
        }

        /// <summary>
        /// Method triggered when the browser previews an asset, shows the family's name on the form.
        /// </summary>
        private void BrowserEvents_OnAssetPreview(object o, BrowserEventArgs e)
        {
            if (e.DataObject is Family family && m_assetBrowserForm != null)
            {
                m_assetBrowserForm.Text = family.DisplayName ?? family.Name;
            }
        }

        /// <summary>
        /// Method triggered by selecting a browser node, keeps it for the key handler.
        /// </summary>
        private void BrowserEvents_OnSelectNode(object o, BrowserEventArgs e)
        {
            m_selectedNode = e.DataObject;
        }

        /// <summary>
        /// Method triggered by a key press in the browser: Enter places the selected family as a
        /// double-click does; other keys are left to the browser.
        /// </summary>
        private void BrowserEvents_OnKeyDown(object o, BrowserKeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                BrowserEvents_OnDoubleClick(o, new BrowserEventArgs(m_selectedNode));
            }
        }
    }
}
