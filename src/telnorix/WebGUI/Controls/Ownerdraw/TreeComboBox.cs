using System;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using System.Drawing;
using telnorix.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;

namespace telnorix.WebGUI.Controls.Ownerdraw
{
    /// <summary>
    /// TreeComboBox control. Provides combo box like functionality with hierarchical display
    /// of data.
    /// </summary>
    public class TreeComboBox : ComboBox
    {
        #region Variables

        private string m_nodeImage = string.Empty;
        private string m_nodeExpImage = string.Empty;
        #endregion

        #region Properties

        /// <summary>
        /// Set Value for the particular node          
        /// </summary>
        private string m_value = string.Empty;
        /// <summary>
        /// Matched against node Tag values, not labels; setting it also sets Text to the matching
        /// node's label.
        /// </summary>
        public string Value
        {
            // return value of of the selected node 
            //Set you can assign a node explicitly using the tag property of TreeNode
            //Setting the value of the Node will set the Text Property as well.
            set
            {
                // An empty value clears the selection without building the drop-down or searching
                // nodes.
                if (value == "")
                {
                    m_value = value;
                    Text = "";
                    return;
                }
                // The drop-down is built here if needed, because matching is done against its
                // copied nodes.
                if (m_dropDown == null)
                    m_dropDown = new TreeComboBoxForm(this);
                // Find the matching tag in tag
                string lbl = m_dropDown.ComboTree.FindNode(value);
                //If no node has a match do not set the value to the Node     
                if (lbl == "")
                    throw new Exception(string.Format("Value {0} not found in the collection", value));
                // Reached only after a match, so a failed set leaves the previous Value and Text
                // unchanged.
                m_value = value;
                Text = lbl;
            }
            get { return m_value; }

        }
        /// <summary>
        /// Image column name
        /// </summary>
        public string Image
        {
            get
            {
                return m_nodeImage;
            }
            set
            {
                m_nodeImage = value;
            }
        }

        /// <summary>
        /// ExpandedImage column name
        /// </summary>
        public string ExpandedImage
        {
            get
            {
                return m_nodeExpImage;
            }
            set
            {
                m_nodeExpImage = value;
            }
        }

        private TreeView m_ds;
        /// <summary>
        /// Datasource for the combo box
        /// </summary>
        public TreeView TreeDataSource
        {
            set
            {
                m_ds = value;
                // Nodes are copied only when TreeComboBoxForm is built, so dropping the cached
                // form makes the next drop-down or Value set copy from the new source.
                ResetDataSource();
            }
        }

        private void ResetDataSource()
        {
            if (m_dropDown != null)
                m_dropDown = null;
        }

        #endregion

        #region Ctor


        /// <summary>
        /// Default Constructor for the control.       
        /// </summary>
        public TreeComboBox()
        {
            // Text cannot be typed; it changes only through Value or a tree selection.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #endregion

        #region public overrides

        private TreeComboBoxForm m_dropDown;
        /// <summary>
        /// The form is cached and reused until TreeDataSource is set again.
        /// </summary>
        protected override Form GetCustomDropDown()
        {
            //Create a new instance of the tree form that is used as the drop down. 
            if (m_dropDown == null)
                m_dropDown = new TreeComboBoxForm(this);
            return m_dropDown;
        }

        /// <summary>
        /// Return if a Custom control is specified as the drop down. 
        /// </summary>
        protected override bool IsCustomDropDown
        {
            get { return true; }
        }

        #endregion

        #region Internal methods

        internal void BindToDataSource(ComboBoxTreeView m_treeView)
        {
            // Cleared before copying so that a rebuild never duplicates nodes.
            if (m_treeView.Nodes != null)
            {
                m_treeView.Nodes.Clear();
            }

            if (m_ds != null)
            {
                LoadNodes(m_treeView.Nodes, m_ds.Nodes);
            }
        }

        /// <summary>
        /// Recursively loads the data from the data source to the tree.
        /// </summary>
        /// <param name="comboNodes">Nodes of the drop down tree</param>
        /// <param name="sourceNodes">Nodes of the data source</param>
        private void LoadNodes(TreeNodeCollection comboNodes, TreeNodeCollection sourceNodes)
        {
            // The copy keeps the source hierarchy at every depth.
            foreach (TreeNode node in sourceNodes)
            {
                TreeNode newNode = AddNode(comboNodes, node);
                if (node.HasNodes)
                {
                    LoadNodes(newNode.Nodes, node.Nodes);
                }
            }
        }

        /// <summary>
        /// Only Label and Tag are copied; the same image names apply to every node, an empty name
        /// means no image, and all nodes start collapsed.
        /// </summary>
        private TreeNode AddNode(TreeNodeCollection comboNodes, TreeNode node)
        {
            TreeNode newNode = new TreeNode();
            newNode.Label = node.Label;
            newNode.Tag = node.Tag;
            if (m_nodeImage != "")
                newNode.Image = new IconResourceHandle(m_nodeImage);
            if (m_nodeExpImage != "")
                newNode.ExpandedImage = new IconResourceHandle(m_nodeExpImage);
            newNode.IsExpanded = false;
            comboNodes.Add(newNode);
            return newNode;
        }

        #endregion


        #region Custom classes
        // Most be declared public for designer access
        public class ComboBoxTreeView : TreeView
        {
            public ComboBoxTreeView()
            {
                ShowLines = false;
            }

            protected override bool IsDelayedDrawing
            {
                get { return false; }
            }

            internal string FindNode(string value)
            {
                return TreeViewHelper.FindNodeLabelByProperty(Nodes, "Tag", value);
            }
        }

        protected class TreeComboBoxForm : Form
        {
            private TreeComboBox m_parent;
            private ComboBoxTreeView m_treeView;

            public TreeComboBoxForm(TreeComboBox objParent)
                : base()
            {
                m_parent = objParent;
                // The width is taken once, when the form is built, so a later DropDownWidth change
                // applies only after a rebuild; the height is fixed at 200.
                this.Width = m_parent.DropDownWidth;
                this.Height = 200;
                m_treeView = new ComboBoxTreeView();
                this.m_treeView.Dock = DockStyle.Fill;
                this.m_parent.BindToDataSource(this.m_treeView);
                this.Controls.Add(this.m_treeView);
                this.m_treeView.AfterSelect += new TreeViewEventHandler(TreeView_AfterSelect);
            }

            public ComboBoxTreeView ComboTree
            {
                get { return m_treeView; }
            }

            private void TreeView_AfterSelect(object sender, TreeViewEventArgs e)
            {
                // The Value setter then sets Text again, from the label FindNode returns for the
                // tag, so nodes sharing a Tag can show another node's label. A node with a null
                // Tag converts to "", which clears both Value and Text.
                this.m_parent.Text = e.Node.Label;
                this.m_parent.Value = Convert.ToString(e.Node.Tag);
                //Close the dropdown
                Close();
            }
        }
        #endregion

    }
}
