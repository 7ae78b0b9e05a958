/*
 * Shows a validation result's text in a read-only box, with the caret at the start; Enter and
 * Escape both press Cancel.
 */
using Autodesk.Factory.Common.MachineKit;

namespace Autodesk.Factory.Common.UI
{
	internal partial class AssetPropertyIssueForm : CommonModalDialog
	{
		public AssetPropertyIssueForm(AssetConnectorPropertyValidatingResult validationResult)
		{
			InitializeComponent();

			m_issueTextBox.Text = validationResult.ToString();
			m_issueTextBox.SelectionStart = m_issueTextBox.SelectionLength = 0;
		}
	}
}
