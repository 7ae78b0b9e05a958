/*
 * A modal dialog that edits a connector class name and a set of name/value properties held by an
 * AssetConnectorInformation built on the target document. The constructor reads that information
 * and applies the class through SetNewConnectorClass. That method loads the class file, refills
 * the list view from the stored pairs, and fills the name combo with the class's condition
 * property names. The add, delete and selection handlers keep the list view and the stored pairs
 * in step. UpdateButtonState recomputes the Add/Update and Delete buttons after each change. On
 * OK, the pairs are checked against the class, any issues are shown in a follow-up dialog, and the
 * data is saved only if the user goes on.
 */
using Autodesk.Factory.Common.MachineKit;
using Autodesk.Factory.Common.Properties;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Core.Misc;
using Autodesk.Factory.Linq;
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Inventor;


namespace Autodesk.Factory.Common.UI
{
	[PersistWindowState]
	public partial class AssetPropertyForm : CommonModalDialog
	{
		private readonly Document m_targetDoc;
		/// <summary>
		/// Every list edit is applied to this object; it is written back only by Save in
		/// OnOkButton.
		/// </summary>
		private readonly AssetConnectorInformation m_assetConnectorInformation;
		/// <summary>
		/// One instance is reused for every class; Load or ParameterMappings.Clear replaces its
		/// content.
		/// </summary>
		private Autodesk.Factory.Common.MachineKit.ConnectorClass m_connectorClass;
		/// <summary>
		/// The info applied last; a combo selection that compares equal to it is ignored.
		/// </summary>
		private ConnectorClassInfo m_connectorClassInfo;

		public AssetPropertyForm(Document targetDoc)
		{
			InitializeComponent();
			this.ShowHelpButton = true;

			m_targetDoc = targetDoc;

			m_connectorClass = new Autodesk.Factory.Common.MachineKit.ConnectorClass();

			m_connectorClassComboBox.AddConnectorClasses();

			m_assetConnectorInformation = new AssetConnectorInformation(m_targetDoc);

			m_assetConnectorInformation.Read();

			// A stored class that is found keeps the stored properties (false); one that cannot be
			// found is reported and its properties are cleared.
			if (string.IsNullOrEmpty(m_assetConnectorInformation.ConnectorClassName) == false)
			{
				ConnectorClassInfo connectorClassInfo =
					AssetDataService.FindConnectorClass(m_assetConnectorInformation.ConnectorClassName);

				if (connectorClassInfo.IsValid)
				{
					SetNewConnectorClass(connectorClassInfo, false);
				}
				else
				{
					string message = string.Format(
						CultureInfo.CurrentCulture,
						LocalResources.ConnectorClassOpenErrorMessage,
						m_assetConnectorInformation.ConnectorClassName);

					ErrorReporter.ReportError(LocalResources.ConnectorClassWarningMessageCaption, message);

					SetNewConnectorClass(connectorClassInfo, true);
				}
			}
			else
			{
				// No stored class: start empty, with the remove button disabled.
				SetNewConnectorClass(new ConnectorClassInfo(), true);
			}

			m_connectorClassComboBox.ConnectorClassSelected
				+= new EventHandler<ConnectorClassEventArgs>(m_connectorClassComboBox_ConnectorClassSelected);
		}

		private void m_connectorClassComboBox_ConnectorClassSelected(object sender, ConnectorClassEventArgs e)
		{
			// Choosing a different class discards all properties, because true is passed.
			if (e.ConnectorClassInfo != m_connectorClassInfo)
			{
				SetNewConnectorClass(e.ConnectorClassInfo, true);
			}
		}

		private void InitializePropertyNames()
		{
			m_propertyNameComboBox.Items.Clear();
			m_propertyValueComboBox.Items.Clear();

			if (m_connectorClass != null)
			{
				// Selecting index 0 fires TextChanged. The direct UpdatePropertyValues call below
				// still refreshes the values and buttons when the class has no names.
				m_propertyNameComboBox.Items.AddRange(m_connectorClass.GetAllConditionPropertyNames());
				if (m_propertyNameComboBox.Items.Count != 0)
				{
					m_propertyNameComboBox.SelectedIndex = 0;
				}
				UpdatePropertyValues();
			}
		}

		private void InitializePropertyList()
		{
			m_propertyListView.Items.Clear();

			// Rows come from the stored pairs; AddPropertyToList merges repeated names into one
			// row.
			for (int i = 0; i < m_assetConnectorInformation.PropertyCount; i++)
			{
				string propertyName = m_assetConnectorInformation.GetPropertyName(i);
				string propertyValue = m_assetConnectorInformation.GetPropertyValue(i);

				AddPropertyToList(propertyName, propertyValue);
			}
		}

		protected override void OnOkButton()
		{
			try
			{
				// Validation Process
				if (string.IsNullOrEmpty(m_assetConnectorInformation.ConnectorClassName) == false)
				{
					AssetConnectorPropertyValidatingResult validatingResult;

					// Validate
					var validator = new AssetConnectorPropertyValidator(m_assetConnectorInformation, m_connectorClass);
					validator.Validate();
					validatingResult = validator.Result;

					// Case of problem
					if (validatingResult.AssetConnectorPropertyValidatingIssues.IsEmpty() == false)
					{
						// Issue displaying dialog
						using (var dialog = new AssetPropertyIssueForm(validatingResult))
						{
							if (dialog.ShowDialog() != DialogResult.OK)
							{
								// User doesn't want to keep going with current validating issues.
								this.DialogResult = DialogResult.None;
								return;
							}
						}
					}
				}

				// Exceptions from validation or saving land in the catch below.
				m_assetConnectorInformation.Save();
			}
			catch (System.Exception ex)
			{
				// A failed save is reported and keeps the dialog open, as in AssetPropertiesDialog.
				MessageBox.Show(this, ex.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.DialogResult = DialogResult.None;
				return;
			}

			this.DialogResult = DialogResult.OK;
		}

		private void m_propertyNameComboBox_TextChanged(object sender, EventArgs e)
		{
			UpdatePropertyValues();
		}

		private void UpdatePropertyValues()
		{
			// Populates values used for selected property name
			m_propertyValueComboBox.Items.Clear();
			m_propertyValueComboBox.Items.AddRange(
				m_connectorClass.GetAllCandidatePropertyValues(m_propertyNameComboBox.Text));

			UpdateButtonState();
		}

		private void m_propertyValueComboBox_TextChanged(object sender, EventArgs e)
		{
			UpdateButtonState();
		}

		private ListViewItem FindPropertyInList(string propertyName)
		{
			// Uses exact, case-sensitive string equality and returns null when no row matches.
			return m_propertyListView.Items.Cast<ListViewItem>().FirstOrDefault(item => item.Text == propertyName);
		}

		private void m_addButton_Click(object sender, EventArgs e)
		{
			try
			{
				// Storage is updated first, so if it throws ArgumentException, the list view stays
				// unchanged.
				m_assetConnectorInformation.AddOrUpdateProperty(m_propertyNameComboBox.Text, m_propertyValueComboBox.Text);
				AddPropertyToList(m_propertyNameComboBox.Text, m_propertyValueComboBox.Text);

				// Clearing both texts fires their TextChanged handlers when the text changes, and
				// those handlers refresh the buttons.
				m_propertyNameComboBox.Text = m_propertyValueComboBox.Text = string.Empty;
			}
			catch (ArgumentException)
			{
				// Will happen if property name/value is empty of whitespace.
			}
		}

		private void m_deleteButton_Click(object sender, EventArgs e)
		{
			// Always takes index 0 because each removal shrinks SelectedItems; with MultiSelect
			// off, this is at most one item.
			while (m_propertyListView.SelectedItems.Count > 0)
			{
				var listViewItem = m_propertyListView.SelectedItems[0];
				m_propertyListView.Items.Remove(listViewItem);
				m_assetConnectorInformation.RemoveProperty(listViewItem.Text);
			}

			UpdateButtonState();

			m_propertyNameComboBox.SelectedIndex = m_propertyNameComboBox.Items.Count > 0 ? 0 : -1;
			m_propertyValueComboBox.SelectedIndex = -1;
		}

		private void AddPropertyToList(string propertyName, string propertyValue)
		{
			var existingListViewItem = FindPropertyInList(propertyName);
			if (existingListViewItem != null)
			{
				// An existing name has its value column overwritten instead of getting a duplicate
				// row.
				existingListViewItem.SubItems[1].Text = propertyValue;
			}
			else
			{
				var listViewItem = m_propertyListView.Items.Add(propertyName);
				listViewItem.SubItems.Add(propertyValue);
			}
		}

		private void m_propertyListView_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			if (m_propertyListView.SelectedItems.Count == 0)
			{
				m_propertyNameComboBox.SelectedIndex = m_propertyNameComboBox.Items.Count > 0 ? 0 : -1;
				m_propertyValueComboBox.Text = string.Empty;
			}
			else
			{
				var listViewItem = m_propertyListView.SelectedItems[0];
				var listViewSubItem = listViewItem.SubItems[1];
				// The name is set first: its TextChanged reloads the candidate values, so the
				// value text can then match an item in the drop-down list.
				m_propertyNameComboBox.Text = listViewItem.Text;
				m_propertyValueComboBox.Text = listViewSubItem.Text;
			}

			UpdateButtonState();
		}

		private void UpdateButtonState()
		{
			UpdateAddButton();
			m_deleteButton.Enabled = m_propertyListView.SelectedItems.Count > 0;
		}

		private void UpdateAddButton()
		{
			var propertyName = m_propertyNameComboBox.Text;
			var propertyValue = m_propertyValueComboBox.Text;
			var existingListViewItem = FindPropertyInList(propertyName);

			if (existingListViewItem != null)
			{
				m_addButton.Text = Common.Properties.Resources.UpdateButtonLabel;
				// Example: with a row A=1, name A and value 1 leave Update disabled, and value 2
				// enables it.
				m_addButton.Enabled = propertyValue.Length > 0 && propertyValue != existingListViewItem.SubItems[1].Text;
			}
			else
			{
				m_addButton.Text = Common.Properties.Resources.AddButtonLabel;
				// A new row needs both a name and a value.
				m_addButton.Enabled = !string.IsNullOrEmpty(propertyName) && !string.IsNullOrEmpty(propertyValue);
			}
		}

		private void m_removeConnectorClass_Click(object sender, EventArgs e)
		{
			// An empty info means no class, and passing true drops every property.
			SetNewConnectorClass(new ConnectorClassInfo(), true);
		}

		private void SetNewConnectorClass(ConnectorClassInfo connectorClassInfo, bool clearAssetProperties)
		{
			// Shown and cleared of errors on each call; it is hidden again only when the class
			// file fails to parse.
			m_removeConnectorClass.Visible = true;
			errorProvider1.SetError(m_connectorClassComboBox, string.Empty);

			m_connectorClassComboBox.Text = connectorClassInfo.Name;

			if (clearAssetProperties)
			{
				m_propertyListView.Items.Clear();
				m_assetConnectorInformation.Clear();
			}

			m_assetConnectorInformation.ConnectorClassName = connectorClassInfo.Name;
			m_connectorClassInfo = connectorClassInfo;

			if (m_connectorClassInfo.IsValid)
			{
				try
				{
					// Only XmlException is handled here; any other exception from Load reaches the
					// caller.
					m_connectorClass.Load(m_connectorClassInfo.FilePath);
					m_removeConnectorClass.Enabled = true;
				}
				catch (XmlException ex)
				{
					// On a parse failure, the mappings are emptied so the old class's names do not
					// linger, and the error is shown beside the combo.
					m_connectorClass.ParameterMappings.Clear();
					string message = string.Format(
						CultureInfo.CurrentCulture,
						Properties.Resources.ErrorLoadingConnectorClassFile,
						m_connectorClassInfo.FilePath,
						ex.Message);
					errorProvider1.SetError(m_connectorClassComboBox, message);

					m_removeConnectorClass.Visible = false;
				}
			}
			else
			{
				m_connectorClass.ParameterMappings.Clear();
				m_removeConnectorClass.Enabled = false;
			}

			// The list is rebuilt before the names, so UpdateAddButton compares against the new
			// rows.
			InitializePropertyList();
			InitializePropertyNames();

			m_connectorClassComboBox.CurrentConnectorClassInfo = m_connectorClassInfo;
		}
	}
}
