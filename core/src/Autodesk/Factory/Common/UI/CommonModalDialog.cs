using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
    /// <summary>
    /// Base of the add-in's modal dialogs: a bottom bar with OK, Cancel and an optional Help
    /// button. The dialog's own content is docked above it (the designers move it to child
    /// index 0). OK closes with DialogResult.OK after OnOkButton, unless OnOkButton sets the
    /// result back to None.
    /// </summary>
    public class CommonModalDialog : CommonForm
    {
        private readonly FlowLayoutPanel m_buttonBar;
        private readonly Button m_okButton;
        private readonly Button m_cancelButton;
        private readonly Button m_helpButton;
        private bool m_showHelpButton;

        public CommonModalDialog()
        {
            m_okButton = new Button { Name = "m_okButton", Text = "OK", DialogResult = DialogResult.OK };
            m_cancelButton = new Button { Name = "m_cancelButton", Text = "Cancel", DialogResult = DialogResult.Cancel };
            m_helpButton = new Button { Name = "m_helpButton", Text = "Help", Visible = false };
            m_okButton.Click += (sender, e) => OnOkButton();
            m_helpButton.Click += (sender, e) => OnHelpRequested(new HelpEventArgs(Point.Empty));

            // Right to left, so the buttons sit at the right edge in the order OK, Cancel, Help.
            m_buttonBar = new FlowLayoutPanel
            {
                Name = "m_buttonBar",
                Dock = DockStyle.Bottom,
                FlowDirection = FlowDirection.RightToLeft,
                AutoSize = true,
                Padding = new Padding(6)
            };
            m_buttonBar.Controls.Add(m_helpButton);
            m_buttonBar.Controls.Add(m_cancelButton);
            m_buttonBar.Controls.Add(m_okButton);
            Controls.Add(m_buttonBar);

            AcceptButton = m_okButton;
            CancelButton = m_cancelButton;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The OK button, e.g. to disable it while the input is not valid.
        /// </summary>
        public Button OkButton
        {
            get { return m_okButton; }
        }

        /// <summary>
        /// Shows the Help button; clicking it raises HelpRequested.
        /// </summary>
        public bool ShowHelpButton
        {
            get { return m_showHelpButton; }
            set { m_showHelpButton = value; m_helpButton.Visible = value; }
        }

        /// <summary>
        /// Called when OK is clicked, after DialogResult has been set to OK. Set DialogResult to
        /// None to keep the dialog open.
        /// </summary>
        protected virtual void OnOkButton()
        {
        }
    }
}
