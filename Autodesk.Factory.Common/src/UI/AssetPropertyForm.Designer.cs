using System.Windows.Forms;

namespace Autodesk.Factory.Common.UI
{
	partial class AssetPropertyForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources =
				new System.ComponentModel.ComponentResourceManager(typeof(AssetPropertyForm));
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.m_removeConnectorClass = new System.Windows.Forms.Button();
			this.m_connectorClassComboBox = new Autodesk.Factory.Common.UI.ConnectorClassComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.m_propertyValueComboBox = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.m_propertyNameComboBox = new System.Windows.Forms.ComboBox();
			this.m_addButton = new System.Windows.Forms.Button();
			this.m_deleteButton = new System.Windows.Forms.Button();
			this.m_propertyListView = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.m_removeConnectorClass);
			this.groupBox2.Controls.Add(this.m_connectorClassComboBox);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// m_removeConnectorClass
			// 
			resources.ApplyResources(this.m_removeConnectorClass, "m_removeConnectorClass");
			this.m_removeConnectorClass.Name = "m_removeConnectorClass";
			this.m_removeConnectorClass.UseVisualStyleBackColor = true;
			this.m_removeConnectorClass.Click += new System.EventHandler(this.m_removeConnectorClass_Click);
			// 
			// m_connectorClassComboBox
			// 
			resources.ApplyResources(this.m_connectorClassComboBox, "m_connectorClassComboBox");
			this.m_connectorClassComboBox.DropDownSize = new System.Drawing.Size(310, 400);
			this.m_connectorClassComboBox.FormattingEnabled = true;
			this.m_connectorClassComboBox.Name = "m_connectorClassComboBox";
			this.m_connectorClassComboBox.ShowLines = false;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.tableLayoutPanel1);
			this.groupBox1.Controls.Add(this.m_propertyListView);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_propertyValueComboBox, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.m_propertyNameComboBox, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_addButton, 2, 0);
			this.tableLayoutPanel1.Controls.Add(this.m_deleteButton, 2, 1);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// m_propertyValueComboBox
			// 
			resources.ApplyResources(this.m_propertyValueComboBox, "m_propertyValueComboBox");
			this.m_propertyValueComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_propertyValueComboBox.FormattingEnabled = true;
			this.m_propertyValueComboBox.Name = "m_propertyValueComboBox";
			this.m_propertyValueComboBox.TextChanged += new System.EventHandler(this.m_propertyValueComboBox_TextChanged);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// m_propertyNameComboBox
			// 
			resources.ApplyResources(this.m_propertyNameComboBox, "m_propertyNameComboBox");
			this.m_propertyNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.m_propertyNameComboBox.FormattingEnabled = true;
			this.m_propertyNameComboBox.Name = "m_propertyNameComboBox";
			this.m_propertyNameComboBox.TextChanged += new System.EventHandler(this.m_propertyNameComboBox_TextChanged);
			// 
			// m_addButton
			// 
			resources.ApplyResources(this.m_addButton, "m_addButton");
			this.m_addButton.Name = "m_addButton";
			this.m_addButton.UseVisualStyleBackColor = true;
			this.m_addButton.Click += new System.EventHandler(this.m_addButton_Click);
			// 
			// m_deleteButton
			// 
			resources.ApplyResources(this.m_deleteButton, "m_deleteButton");
			this.m_deleteButton.Name = "m_deleteButton";
			this.m_deleteButton.UseVisualStyleBackColor = true;
			this.m_deleteButton.Click += new System.EventHandler(this.m_deleteButton_Click);
			// 
			// m_propertyListView
			// 
			resources.ApplyResources(this.m_propertyListView, "m_propertyListView");
			this.m_propertyListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.m_propertyListView.FullRowSelect = true;
			this.m_propertyListView.GridLines = true;
			this.m_propertyListView.MultiSelect = false;
			this.m_propertyListView.Name = "m_propertyListView";
			this.m_propertyListView.Scrollable = false;
			this.m_propertyListView.UseCompatibleStateImageBehavior = false;
			this.m_propertyListView.View = System.Windows.Forms.View.Details;
			this.m_propertyListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.m_propertyListView_ItemSelectionChanged);
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// AssetPropertyForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBox2);
			this.Name = "AssetPropertyForm";
			this.Controls.SetChildIndex(this.groupBox2, 0);
			this.Controls.SetChildIndex(this.groupBox1, 0);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private GroupBox groupBox2;
		private GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox m_propertyNameComboBox;
		private System.Windows.Forms.Button m_deleteButton;
		private System.Windows.Forms.Button m_addButton;
		private ConnectorClassComboBox m_connectorClassComboBox;
		private System.Windows.Forms.ListView m_propertyListView;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private System.Windows.Forms.ComboBox m_propertyValueComboBox;
		private Button m_removeConnectorClass;
		private TableLayoutPanel tableLayoutPanel1;
		private ErrorProvider errorProvider1;
	}
}
