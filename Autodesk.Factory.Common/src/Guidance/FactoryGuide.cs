using System;
using System.Windows.Forms;

using Autodesk.Factory.Core.Guidance;

using Inventor;

namespace Autodesk.Factory.Common.Guidance
{
    /// <summary>
    /// Stanadalone FactoryGuideWindow.  Separaing the concrete window class enables development of additional KEY Guided action windows
    /// </summary>
    public sealed class FactoryGuide : IGuideLinkHandler, IDisposable
    {
        /// <summary>
        /// The link host name under which this object handles guide window links.
        /// </summary>
        private const string InventorHostName = "InventorCommand";
        GuideWindow m_GuideWindow;
        private string _HomeUrl;
        bool m_allowRefresh;

        #region Methods
        public void ExternalLinkClicked(string path)
        {
            // The first character of the path is dropped, and the rest is taken as a control
            // definition name.
            string controldef = path.Substring(1);
            ControlDefinition cmddef = Global.InventorApplication.CommandManager.ControlDefinitions[controldef];
            // The command runs only when a definition is returned.
            if (cmddef != null) cmddef.Execute();
        }
        #endregion Methods

        #region Properties
        public string HomePage
        {
            get { return _HomeUrl; }
            set
            {
                _HomeUrl = value;
                // Setting the home page before the window exists only stores it. The window
                // picks it up when created later.
                if (m_GuideWindow != null)
                    m_GuideWindow.HomePage = new System.Uri(_HomeUrl, System.UriKind.RelativeOrAbsolute);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow refresh] event from Image clicks in the internal web browser control.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [allow refresh]; otherwise, <c>false</c>.
        /// </value>
        public bool AllowRefresh
        {
            get { return m_allowRefresh; }
            set
            {
                m_allowRefresh = value;
                // Setting this before the window exists only stores it. The window picks it up
                // when created later.
                if (m_GuideWindow != null)
                    m_GuideWindow.AllowRefresh = m_allowRefresh;
            }
        }

        /// <summary>
        /// Define the dockable window parent and create the GuideWindow (on demand) as a child docking window of the specified dockable window.
        /// </summary>
        /// <param name="parentWindow">The parent window.</param>
        public void CreateGuideWindow(DockableWindow parentWindow)
        {
            // Creation runs only once. Later calls, and calls with a null parent, do nothing.
            if (parentWindow == null || m_GuideWindow != null)
                return;

            //create the inner Guidance window
            m_GuideWindow = new GuideWindow();

            //register native methods as an external link handler
            m_GuideWindow.RegisterExternalLinkHandler(InventorHostName, this);

            //Add this window to the docking window
            parentWindow.AddChild(m_GuideWindow.Handle);
            parentWindow.ShowTitleBar = true;
            parentWindow.DockingState = DockingStateEnum.kDockBottom;

            //apply defaults
            if (_HomeUrl != null)
                m_GuideWindow.HomePage = new System.Uri(_HomeUrl, System.UriKind.RelativeOrAbsolute);
            m_GuideWindow.AllowRefresh = m_allowRefresh;
            m_GuideWindow.Visible = true;
            parentWindow.Visible = true;
        }


        /// <summary>
        /// Closes the guide window if one was created.
        /// </summary>
        public void Dispose()
        {
            if (m_GuideWindow != null)
                m_GuideWindow.Close();
        }
        #endregion Intellisense
    }

}
