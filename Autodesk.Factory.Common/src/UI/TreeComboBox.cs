using System;
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Autodesk.Factory.Common.UI
{
    /// <summary>
    /// Combo box that shows a tree view in its drop down region.
    /// </summary>
    public class TreeComboBox : ComboBox
    {
        /// <summary>
        /// WM_REFLECT is the offset WinForms adds when it sends a notification back to the control
        /// that caused it; CBN_* codes come in the high word of wParam.
        /// </summary>
        const uint WM_COMMAND = 0x0111;
        const uint WM_USER = 0x0400;
        const uint WM_REFLECT = WM_USER + 0x1C00;
        const uint WM_LBUTTONDOWN = 0x0201;
        const uint CBN_DROPDOWN = 7;
        const uint CBN_CLOSEUP = 8;
        private System.Windows.Forms.TreeView m_toolStripTree;
        private System.Windows.Forms.ToolStripDropDown m_popupDropDown;
        private System.Windows.Forms.ToolStripControlHost m_toolStripControlHost;
        private bool m_bDroppedDown = false;
        /// <summary>
        /// Both times feed debounce checks: a click right after the popup closes must not reopen
        /// it, and a close-up right after showing must be ignored.
        /// </summary>
        private DateTime m_lastHideTime = DateTime.Now;
        private System.Windows.Forms.Timer m_timerAutoFocus;
        /// <summary>
        /// Static, so the show time is shared by all instances; showing one combo also delays
        /// close-up handling in the others.
        /// </summary>
        private static DateTime s_showTime = DateTime.Now;

        /// <summary>
        /// constructor.
        /// </summary>
        public TreeComboBox()
        {
            this.InitializeComponent();

            // initialize the drop down
            this.m_toolStripControlHost = new ToolStripControlHost(m_toolStripTree);
            // Sizes are set by hand in ApplyDropDownSize, so automatic sizing is turned off to
            // keep it from undoing them.
            this.m_toolStripControlHost.AutoSize = false;
            this.m_toolStripControlHost.Padding = this.m_toolStripControlHost.Margin = Padding.Empty;

            // create the popup container
            this.m_popupDropDown = new ToolStripDropDown();
            this.m_popupDropDown.AutoSize = false;
            this.m_popupDropDown.Items.Clear();
            this.m_popupDropDown.Padding = this.m_popupDropDown.Margin = Padding.Empty;
            this.m_popupDropDown.Items.Add(this.m_toolStripControlHost);
            this.m_popupDropDown.Closed += new ToolStripDropDownClosedEventHandler(m_popupDropDown_Closed);
            this.m_popupDropDown.Closing += new ToolStripDropDownClosingEventHandler(m_popupDropDown_Closing);
        }

        /// <summary>
        /// Occurs when drop down region is about to be shown.
        /// </summary>
        public event EventHandler DropDown;

        /// <summary>
        /// raise the events after the dropdown is about to be shown.
        /// </summary>
        private void RaiseDropDownEvent()
        {
            if (DropDown != null)
            {
                DropDown(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Occurs after drop down region is closed.
        /// </summary>
        public event EventHandler DropDownClosed;

        /// <summary>
        /// raise the events after the dropdown region is closed.
        /// </summary>
        private void RaiseDropDownClosedEvent()
        {
            if (DropDownClosed != null)
            {
                DropDownClosed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// show the dropdown window.
        /// </summary>
        public virtual void ShowDropDown()
        {
            if (!this.IsDroppedDown)
            {
                // raise the event
                RaiseDropDownEvent();

                // show the popup
                Point pt = PointToScreen(new Point(0, Height));
                // The popup must be shown before its bounds are set and the tree is focused.
                m_popupDropDown.Show(pt.X, pt.Y);

                // set the dropdown size
                ApplyDropDownSize();
                
                // set focus on treeview
                this.TreeView.Focus();

                // mark it
                m_bDroppedDown = true;

                // start a timer to maintain its focus
                if (m_timerAutoFocus == null)
                {
                    // The tree may not get focus right after Show; the timer keeps trying every 10
                    // ms until it does, then stops itself.
                    m_timerAutoFocus = new System.Windows.Forms.Timer();
                    m_timerAutoFocus.Interval = 10;
                    m_timerAutoFocus.Tick += new EventHandler(timerAutoFocus_Tick);
                }
                m_timerAutoFocus.Enabled = true;

                // record last show time
                s_showTime = DateTime.Now;
            }
        }

        /// <summary>
        /// hide the dropdown window.
        /// </summary>
        public virtual void HideDropDown()
        {
            if (this.IsDroppedDown)
            {
                // Marked hidden first: Hide raises Closed at once, and its handler calls back in here.
                this.m_bDroppedDown = false;
                this.m_popupDropDown.Hide();

                if (this.m_timerAutoFocus != null && this.m_timerAutoFocus.Enabled)
                    this.m_timerAutoFocus.Enabled = false;

                // raise event
                RaiseDropDownClosedEvent();
            }
        }

        /// <summary>
        /// indicates whether the dropdown region is displayed.
        /// </summary>
        [Browsable(false)]
        public bool IsDroppedDown
        {
            get { return m_bDroppedDown; }
        }


        /// <summary>
        /// retrieve the internal tree control.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.TreeView TreeView
        {
            get { return this.m_toolStripTree; }
        }

        /// <summary>
        /// set the image list of the internal tree.
        /// </summary>
        public ImageList TreeViewImageList
        {
            set { this.m_toolStripTree.ImageList = value; }
            get { return this.m_toolStripTree.ImageList; }
        }

        /// <summary>
        /// Set the drop down size.
        /// </summary>
        public Size DropDownSize
        {
            set { this.TreeView.Size = value; }
            get { return this.TreeView.Size; }
        }

        /// <summary>
        /// show lines or not.
        /// </summary>
        public bool ShowLines
        {
            set { this.TreeView.ShowLines = value; }
            get { return this.TreeView.ShowLines; }
        }

        /// <summary>
        /// high 16 bits word.
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        private static uint HIWORD(int n)
        {
            return (uint)((n >> 16) & 0xffff);
        }

        /// <summary>
        /// Pre-process messages before sending to controls.
        /// </summary>
        /// <param name="msg"></param>
        /// <returns></returns>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public override bool PreProcessMessage(ref Message msg)
        {
            // Leaves the native drop-down notification unprocessed here, so the native list never
            // opens and the custom popup takes its place.
            if (msg.Msg == (WM_REFLECT + WM_COMMAND) && HIWORD((int)msg.WParam) == CBN_DROPDOWN)
                return false;//don't process default drop down event.

            return base.PreProcessMessage(ref msg);
        }

        /// <summary>
        /// clear resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_timerAutoFocus != null)
            {
                this.m_timerAutoFocus.Dispose();
                this.m_timerAutoFocus = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// process window messages.
        /// </summary>
        /// <param name="m"></param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref Message m)
        {
            // process mouse messages
            if (m.Msg == WM_LBUTTONDOWN)
            {
                // Left clicks are used up here and never reach the base control; every click
                // toggles the popup.
                AutoDropDown();
                return;
            }

            // process edit control messages
            if (m.Msg == WM_REFLECT + WM_COMMAND)
            {
                switch (HIWORD((int)m.WParam))
                {
                    case CBN_DROPDOWN:
                        AutoDropDown();
                        return;

                    case CBN_CLOSEUP:
                        // A close-up that arrives within one second of showing is ignored, so the
                        // native close does not hide the popup that has only just opened.
                        if ((DateTime.Now - TreeComboBox.s_showTime).TotalSeconds > 1)
                            HideDropDown();
                        return;
                }
            }

            // let the system process rest of messages
            base.WndProc(ref m);
        }

        /// <summary>
        /// apply the drop down size.
        /// </summary>
        private void ApplyDropDownSize()
        {
            Size sz = Size.Empty;
            var view = this.TreeView;

            // set the position of tree view
            view.Location = new Point(0, 0);

            // size of prop tree
            sz = view.Size;

            // set size of drop down control
            Rectangle rc = m_popupDropDown.Bounds;
            rc.Size = sz;
            m_popupDropDown.Bounds = rc;
        }

        /// <summary>
        /// toggle drop down.
        /// </summary>
        private void AutoDropDown()
        {
            if (this.m_popupDropDown.Visible)
            {
                this.HideDropDown();
            }
            else
            {
                // If the popup closed less than 50 ms ago, the click that closed it should not
                // reopen it at once.
                if ((DateTime.Now - m_lastHideTime).TotalMilliseconds > 50)
                    this.ShowDropDown();
            }
        }

        /// <summary>
        /// event when user hide popup windows.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_popupDropDown_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Covers closes started by the popup itself, such as a click outside; HideDropDown
            // does nothing if the popup is already marked hidden.
            HideDropDown();
        }

        /// <summary>
        /// record the last time the popup window is closed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_popupDropDown_Closing(object sender, ToolStripDropDownClosingEventArgs e)
        {
            this.m_lastHideTime = DateTime.Now;
        }

        /// <summary>
        /// Send the keyboard focus to the tree view.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerAutoFocus_Tick(object sender, EventArgs e)
        {
            if (this.m_popupDropDown.Visible && !this.TreeView.Focused)
            {
                this.TreeView.Focus();
                this.m_timerAutoFocus.Enabled = false;
            }

            // If the native list somehow opened, it is closed again on each tick while the timer
            // runs.
            if (this.DroppedDown)
                this.DroppedDown = false;
        }

        private void InitializeComponent()
        {
            this.m_toolStripTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // m_toolStripTree
            // 
            this.m_toolStripTree.LineColor = Color.Empty;
            this.m_toolStripTree.Location = new System.Drawing.Point(0, 0);
            this.m_toolStripTree.Name = "m_toolStripTree";
            this.m_toolStripTree.Size = new System.Drawing.Size(121, 97);
            this.m_toolStripTree.TabIndex = 0;
            this.ResumeLayout(false);

        }

    }
}
