// Modal dialog base of the dialogs (missing from the sources; 005 uses it too), written from its subclasses: their
// designers lay out only the content, so the base supplies the OK, Cancel and Help buttons; OK closes with
// DialogResult.OK, as a dialog button does, and calls OnOkButton, where a subclass may set DialogResult.None
// to keep the dialog open.
using System;
using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
    public class CommonModalDialog : CommonForm
    {
        private readonly FlowLayoutPanel m_buttonPanel;
        private readonly Button m_helpButton;

        public CommonModalDialog()
        {
            m_buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true, Padding = new Padding(6) };
            OkButton = new Button { Name = "OkButton", Text = "OK", DialogResult = DialogResult.OK };
            var cancelButton = new Button { Name = "CancelButtonControl", Text = "Cancel", DialogResult = DialogResult.Cancel };
            m_helpButton = new Button { Name = "HelpButtonControl", Text = "Help", Visible = false };
            OkButton.Click += (s, e) => OnOkButton();
            m_buttonPanel.Controls.AddRange(new Control[] { m_helpButton, cancelButton, OkButton });
            Controls.Add(m_buttonPanel);
            AcceptButton = OkButton;
            CancelButton = cancelButton;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
        }

        public Button OkButton { get; }

        public bool ShowHelpButton
        {
            get => m_helpButton.Visible;
            set => m_helpButton.Visible = value;
        }

        protected virtual void OnOkButton()
        {
            DialogResult = DialogResult.OK;
        }
    }
}
