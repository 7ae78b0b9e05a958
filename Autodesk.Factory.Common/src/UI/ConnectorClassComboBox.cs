/*
 * Shows connector classes from AssetDataService as a two-level tree in the TreeComboBox drop-down:
 * library nodes at the root, with one child per class that holds its ConnectorClassInfo in Tag.
 * AddConnectorClasses fills the tree. The selection handlers block library nodes and close the
 * drop-down once a class is picked. The base class's DropDownClosed then raises
 * ConnectorClassSelected. CurrentConnectorClassInfo reads or sets the selection by comparing
 * ConnectorClassInfo values.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.Factory.Core.AssetService.Objects;
using Autodesk.Factory.Common.Utility;
using Autodesk.Factory.Common.Properties;
using System.Globalization;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Autodesk.Factory.Common.UI
{
    internal class ConnectorClassComboBox : TreeComboBox
    {
        private System.Windows.Forms.ImageList m_treeViewImageList;  // list of symbol images
        private IContainer components;                  // resources to be freed

        public event EventHandler<ConnectorClassEventArgs> ConnectorClassSelected;
        
        public ConnectorClassComboBox()
            : base()
        {
            InitializeComponent();

            // The order matters: index 0 is the library icon and index 1 the connector class icon,
            // matching LibraryNodeIndex and ConnectorClassNodeIndex.
            m_treeViewImageList.Images.Add(Resources.Library);
            m_treeViewImageList.Images.Add(Resources.ConnectorClass);

            WindowUtil.SetWindowReadonly(WindowUtil.GetFirstChildWindow(this.Handle));

            TreeView.TreeViewNodeSorter = new ConnectorClassNodeSorter();
            TreeView.Sorted = true;

            TreeView.BeforeSelect += TreeView_BeforeSelect;
            TreeView.AfterSelect += TreeView_AfterSelect;
            TreeView.NodeMouseClick += TreeView_NodeMouseClick;
            DropDownClosed += ConnectorClassComboBox_DropDownClosed;
        }
        const string SystemLibraryTag = "zzSystemLibrary";

        /// <summary>
        /// Each constant is used both as an image index and as a TreeNode.Level: library nodes are
        /// roots (level 0) and connector classes are their children (level 1).
        /// </summary>
        const int LibraryNodeIndex = 0;
        const int ConnectorClassNodeIndex = 1;

        /// <summary>
        /// This node is kept out of TreeView.Nodes until it is added last, so GetLibraryNode
        /// returns the field itself instead of looking it up by name.
        /// </summary>
        System.Windows.Forms.TreeNode m_systemConnectorClassesNode;

        internal void AddConnectorClasses()
        {
            TreeView.BeginUpdate();

            try
            {
                // Create the System Connectors Node
                CreateSystemNode();

                // Add connector Classes
                AddConnectorClassesToTreeView();

                // expand all the nodes
                foreach (TreeNode n in TreeView.Nodes)
                {
                    n.Expand();
                }
            }
            finally
            {
                TreeView.EndUpdate();
            }
        }

        private void CreateSystemNode()
        {
            m_systemConnectorClassesNode = new TreeNode(Resources.SystemConnectorClassesNodeLabel, LibraryNodeIndex, LibraryNodeIndex);
        }

        private void AddConnectorClassesToTreeView()
        {
            // If there are no groups, the method returns before the system node is added, so the
            // tree gets no system node.
            var connectorClassGroups = AssetDataService.GetAllConnectorClasses();

            // exit now if we don't have any connector classes in any libraries
            if (connectorClassGroups.Any() == false)
                return;

            foreach (var connectorClassGroup in connectorClassGroups)
            {
                foreach (var connectorClass in connectorClassGroup)
                {
                    var parentNode = GetLibraryNode(connectorClass);
                    var childNode = new System.Windows.Forms.TreeNode(connectorClass.Name, ConnectorClassNodeIndex, ConnectorClassNodeIndex) { Tag = connectorClass };
                    parentNode.Nodes.Add(childNode);
                }
            }

            // add the system connector nodes to the tree vew
            TreeView.Nodes.Add(m_systemConnectorClassesNode);
        }

        private TreeNode GetLibraryNode(ConnectorClassInfo connectorClass)
        {
            // return existing system library node
            if (connectorClass.IsSystem)
                return m_systemConnectorClassesNode;

            // get new node
            string nodeName;

            // A class from the cloud library goes under the public cloud label. Any other library
            // name is formatted into the user library label, which becomes the node's Text and its
            // Name key.
            if (connectorClass.LibraryName == AssetDataService.CloudAssetLibraryName)
            {
                nodeName = Resources.PublicCloudConnectorClassesNodeLabel;
            }
            else
            {
                nodeName = string.Format(CultureInfo.CurrentCulture, Resources.UserConnectorClassLibraryLabelFormat, connectorClass.LibraryName);
            }

            // look for existing node
            var node = TreeView.Nodes[nodeName];

            // add the node
            if (node == null)
            {
                // Name is set to the label so that the Nodes[nodeName] lookup above finds this
                // node for later classes from the same library.
                node = new TreeNode(nodeName, LibraryNodeIndex, LibraryNodeIndex) { Name = nodeName };
                TreeView.Nodes.Add(node);
            }

            return node;
        }

        /// <summary>
        /// Connector Class combo box always needs to contain the connector class to set to successfully edit a data entity 
        /// since we do not publically supply interface to access TreeView control.
        /// </summary>
        internal ConnectorClassInfo CurrentConnectorClassInfo
        {
            get
            {
                // Level 1 marks a connector class node, whose Tag holds its ConnectorClassInfo.
                // With no selection, an empty ConnectorClassInfo is returned instead of null.
                if (TreeView.SelectedNode != null && TreeView.SelectedNode.Level == ConnectorClassNodeIndex)
                    return (ConnectorClassInfo)TreeView.SelectedNode.Tag;

                return new ConnectorClassInfo();
            }
            // value must not be null, because IsValid is read first. The first child of any root
            // whose Tag Equals value is selected. Setting SelectedNode runs the BeforeSelect and
            // AfterSelect handlers below.
            set
            {
                // select null if no connector class is specified
                if (!value.IsValid)
                {
                    TreeView.SelectedNode = null;
                }
                else
                {
                    // Search each group of nodes for matching name
                    foreach (TreeNode group in TreeView.Nodes)
                    {
                        foreach (TreeNode node in group.Nodes)
                        {
                            if (((ConnectorClassInfo)node.Tag).Equals(value))
                            {
                                TreeView.SelectedNode = node;
                                return;
                            }
                        }
                    }

                    // if not found, then set to null
                    TreeView.SelectedNode = null;
                }
            }
        }

        /// <summary>
        /// Cancelling at level 0 keeps library nodes from becoming SelectedNode, which the getter
        /// and DropDownClosed rely on.
        /// </summary>
        private void TreeView_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // only allow selection of connectors, cancel the select if this is an library
            if (e.Node != null && e.Node.Level == LibraryNodeIndex)
                e.Cancel = true;
        }

        private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // close the drop down after a connector has been selectec
            if (e.Node != null && e.Node.Level == ConnectorClassNodeIndex)
                HideDropDown();
        }

        /// <summary>
        /// Clicking the node that is already selected raises no AfterSelect, so this handler closes
        /// the drop-down in that case.
        /// </summary>
        private void TreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null && e.Node == TreeView.SelectedNode && e.Node.Level == ConnectorClassNodeIndex)
                HideDropDown();
        }

        /// <summary>
        /// This runs whenever the base class hides the drop-down, even if no new choice was made,
        /// so the current class is reported again. Nothing is raised when there is no selection or
        /// no subscriber.
        /// </summary>
        private void ConnectorClassComboBox_DropDownClosed(object sender, EventArgs e)
        {
            System.Windows.Forms.TreeNode node = TreeView.SelectedNode;

            if (node == null)
                return;

            if (node.Level == ConnectorClassNodeIndex && ConnectorClassSelected != null)
            {
                var connectorClass = node.Tag as ConnectorClassInfo;
                ConnectorClassSelected(this, new ConnectorClassEventArgs(node.Text, connectorClass ?? new ConnectorClassInfo()));
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.m_treeViewImageList = new ImageList(this.components);
            // 
            // m_treeViewImageList
            // 
            this.SuspendLayout();
            this.m_treeViewImageList.ColorDepth = ColorDepth.Depth8Bit;
            this.m_treeViewImageList.ImageSize = new Size(16, 16);
            this.m_treeViewImageList.TransparentColor = Color.Transparent;
            this.TreeViewImageList = m_treeViewImageList;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Only x is checked: if x is a library node (image 0), the nodes compare equal. Otherwise
        /// the nodes are ordered by Text in the current culture, so classes sort alphabetically
        /// within each library.
        /// </summary>
        private class ConnectorClassNodeSorter : IComparer
        {
            public int Compare(object x, object y)
            {
                var tx = (TreeNode)x;
                var ty = (TreeNode)y;

                // library nodes are treated as equal and keep their order
                if (tx.SelectedImageIndex == LibraryNodeIndex)
                    return 0;

                return string.Compare(tx.Text, ty.Text, StringComparison.CurrentCulture);
            }
        }
    }
}
