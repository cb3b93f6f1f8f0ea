/*
 * A TreeView viewer whose EntityTreeNode nodes carry bound entities. Children can be loaded on
 * demand: when a node about to expand holds one child that is not an EntityTreeNode, that child is
 * removed and NodeLoader fills the node from its bound entity. Node clicks and selection raise
 * SelectionChanged, and node double-clicks raise ItemDoubleClick. Setting SelectedItem searches
 * the whole tree with ObjectFinderDelegate. SelectedItems collects checked nodes and works only
 * when CheckBoxes is on.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Drawing.Text;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Base;
using telnorix.Base.Enums;
using telnorix.Base.Interfaces;
using telnorix.WebGUI.Entities.Interfaces;

namespace telnorix.WebGUI.Entities.Viewers
{
    public class EntityTreeView : Gizmox.WebGUI.Forms.TreeView, IMultiEntityViewer
    {

        /// <summary>
        /// Receives the child collection to fill and the parent's bound entity; it is called only
        /// from BeforeExpand.
        /// </summary>
        public LoadNodesDelegate NodeLoader
        {
            get { return m_nodeLoader; }
            set { m_nodeLoader = value; }
        }

        public FindObjectDelegate ObjectFinderDelegate
        {
            get { return m_objectFinder; }
            set { m_objectFinder = value; }
        }


        private FindObjectDelegate m_objectFinder;
        private LoadNodesDelegate m_nodeLoader;

        public EntityTreeView()
        {
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(WTEntityTreeView_NodeMouseClick);
            this.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(WTEntityTreeView_NodeMouseDoubleClick);
            this.AfterSelect += new TreeViewEventHandler(WTEntityTreeView_AfterSelect);
            this.BeforeExpand += new TreeViewCancelEventHandler(WTEntityTreeView_BeforeExpand);
        }

        /// <summary>
        /// e.Node is cast without a check, so every expandable node must be an EntityTreeNode.
        /// Nodes that already hold entity children, or more than one child, are left as they are,
        /// so loading happens once per node.
        /// </summary>
        private void WTEntityTreeView_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            bool clearNodes = false;
            EntityTreeNode treeNode = e.Node as EntityTreeNode;
            if (treeNode.Nodes.Count == 1)
            {
                EntityTreeNode childNode = treeNode.Nodes[0] as EntityTreeNode;
                if (childNode == null)
                {
                    clearNodes = true;
                }
            }
            if (clearNodes)
            {
                treeNode.Nodes.Clear();
                NodeLoader(treeNode.Nodes, treeNode.DataBoundItem);
            }
        }

        private void WTEntityTreeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            OnSelectionChanged();
        }

        private void WTEntityTreeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            OnItemDoubleClick();
        }

        private void OnItemDoubleClick()
        {
            if (ItemDoubleClick != null)
            {
                EventArgs args = new EventArgs();
                ItemDoubleClick(this, args);
            }
        }

        /// <summary>
        /// Mouse clicks raise SelectionChanged in addition to AfterSelect, so a click on the
        /// already selected node still notifies subscribers.
        /// </summary>
        private void WTEntityTreeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            OnSelectionChanged();
        }

        private void OnSelectionChanged()
        {
            if (SelectionChanged != null)
            {
                EventArgs args = new EventArgs();
                SelectionChanged(this, args);
            }
        }

        protected virtual Object GetSelectedObject()
        {
            EntityTreeNode treeNode = this.SelectedNode as EntityTreeNode;
            if (treeNode != null)
            {
                return treeNode.DataBoundItem;
            }
            return null;
        }

        /// <summary>
        /// Searches depth first. A matching node becomes SelectedNode and ends the loop at its
        /// level. Every non-matching node with children is expanded and its children are searched,
        /// so nodes along the way are left expanded.
        /// </summary>
        protected virtual void FindObject(Object objectToFind, TreeNodeCollection nodes)
        {
            EntityTreeNode entityNode;
            foreach (TreeNode node in nodes)
            {
                entityNode = node as EntityTreeNode;
                if (entityNode != null && ObjectFinderDelegate(objectToFind, entityNode.DataBoundItem))
                {
                    this.SelectedNode = node;
                    break;
                }
                else
                {
                    if (node.HasNodes)
                    {
                        node.Expand();
                        FindObject(objectToFind, node.Nodes);
                    }
                }
            }
        }

        #region IEntityViewer Members

        public Object SelectedItem
        {
            get
            {
                return GetSelectedObject();
            }
            set
            {
                FindObject(value, this.Nodes);
            }
        }

        public event EventHandler SelectionChanged;

        public event EventHandler ItemDoubleClick;



        /// <summary>
        /// Prefers the previous sibling, then the next sibling, then the parent; a root node with
        /// no siblings gives null. SelectedNode must not be null.
        /// </summary>
        public Object GetNextOrPrevBoundObject()
        {
            TreeNode nextOrPrevNode = this.SelectedNode.PrevNode;
            if (nextOrPrevNode == null)
            {
                nextOrPrevNode = this.SelectedNode.NextNode;
            }
            if (nextOrPrevNode == null)
            {
                nextOrPrevNode = this.SelectedNode.Parent;
            }
            EntityTreeNode bndTreeNode = nextOrPrevNode as EntityTreeNode;
            return bndTreeNode != null ? bndTreeNode.DataBoundItem : null;
        }

        #endregion

        #region IMultiEntityViewer Members

        /// <summary>
        /// Calling this on a tree without CheckBoxes throws ApplicationException.
        /// </summary>
        public virtual ArrayList SelectedItems
        {
            get
            {
                if (!this.CheckBoxes)
                {
                    throw new ApplicationException("SelectedItems works for treeview with CheckBoxes");
                }
                ArrayList selectedItems = new ArrayList();
                LoadSelectedNodes(selectedItems, this.Nodes);
                return selectedItems;
            }
        }

        /// <summary>
        /// Walks every level whether or not the parent is checked, adding the bound entities of
        /// checked nodes in parent-before-children order. Checked plain TreeNodes are skipped.
        /// </summary>
        private void LoadSelectedNodes(ArrayList selectedNodes, TreeNodeCollection nodes)
        {
            EntityTreeNode bndTreeNode;
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                {
                    bndTreeNode = node as EntityTreeNode;
                    if (bndTreeNode != null)
                    {
                        selectedNodes.Add(bndTreeNode.DataBoundItem);
                    }
                }
                if (node.Nodes.Count > 0)
                {
                    LoadSelectedNodes(selectedNodes, node.Nodes);
                }
            }
        }


        #endregion
    }
}
