// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): TreeView and TreeNode, with selection, expand/collapse and
// node click events raised as WinForms does.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    public class TreeViewEventArgs : EventArgs
    {
        public TreeViewEventArgs(TreeNode node) { Node = node; }

        public TreeNode Node { get; private set; }
    }

    public delegate void TreeViewEventHandler(object sender, TreeViewEventArgs e);

    public class TreeViewCancelEventArgs : CancelEventArgs
    {
        public TreeViewCancelEventArgs(TreeNode node) { Node = node; }

        public TreeNode Node { get; private set; }
    }

    public delegate void TreeViewCancelEventHandler(object sender, TreeViewCancelEventArgs e);

    public class TreeNodeMouseClickEventArgs : EventArgs
    {
        public TreeNodeMouseClickEventArgs(TreeNode node) { Node = node; }

        public TreeNode Node { get; private set; }
    }

    public delegate void TreeNodeMouseClickEventHandler(object sender, TreeNodeMouseClickEventArgs e);

    public class TreeView : Control
    {
        private TreeNode _selectedNode;

        public TreeView()
        {
            Nodes = new TreeNodeCollection(this, null);
            ShowLines = true;
        }

        public TreeNodeCollection Nodes { get; private set; }
        public bool CheckBoxes { get; set; }
        public bool ShowLines { get; set; }

        public event TreeViewEventHandler AfterSelect;
        public event TreeViewCancelEventHandler BeforeExpand;
        public event TreeNodeMouseClickEventHandler NodeMouseClick;
        public event TreeNodeMouseClickEventHandler NodeMouseDoubleClick;

        protected virtual void OnAfterSelect(TreeViewEventArgs e) { if (AfterSelect != null) AfterSelect(this, e); }
        protected internal virtual void OnBeforeExpand(TreeViewCancelEventArgs e) { if (BeforeExpand != null) BeforeExpand(this, e); }
        protected virtual void OnNodeMouseClick(TreeNodeMouseClickEventArgs e) { if (NodeMouseClick != null) NodeMouseClick(this, e); }
        protected virtual void OnNodeMouseDoubleClick(TreeNodeMouseClickEventArgs e) { if (NodeMouseDoubleClick != null) NodeMouseDoubleClick(this, e); }

        public TreeNode SelectedNode
        {
            get { return _selectedNode; }
            // No BeforeSelect is raised, so the change cannot be cancelled, whereas WinForms
            // raises BeforeSelect before AfterSelect.
            set
            {
                if (_selectedNode == value) return;
                _selectedNode = value;
                OnAfterSelect(new TreeViewEventArgs(value));
            }
        }

        public void ExpandAll()
        {
            foreach (TreeNode n in Nodes.ToArray()) n.ExpandAll();
        }

        public void CollapseAll()
        {
            foreach (TreeNode n in Nodes.ToArray()) n.Collapse();
        }

        /// <summary>Host hook: the user clicks a node (selects it, then NodeMouseClick).</summary>
        public void PerformNodeClick(TreeNode node)
        {
            SelectedNode = node;
            OnNodeMouseClick(new TreeNodeMouseClickEventArgs(node));
        }

        /// <summary>Host hook: the user double-clicks a node.</summary>
        public void PerformNodeDoubleClick(TreeNode node)
        {
            PerformNodeClick(node);
            OnNodeMouseDoubleClick(new TreeNodeMouseClickEventArgs(node));
        }
    }

    public class TreeNode
    {
        private string _text = string.Empty;

        public TreeNode()
        {
            Nodes = new TreeNodeCollection(null, this);
            Name = string.Empty;
            ImageIndex = -1;
            SelectedImageIndex = -1;
        }

        public TreeNode(string text) : this() { Text = text; }

        public TreeNode(string text, TreeNode[] children) : this(text) { Nodes.AddRange(children); }

        public TreeNode(string text, int imageIndex, int selectedImageIndex) : this(text)
        {
            ImageIndex = imageIndex;
            SelectedImageIndex = selectedImageIndex;
        }

        public TreeNode(string text, int imageIndex, int selectedImageIndex, TreeNode[] children) : this(text, imageIndex, selectedImageIndex)
        {
            Nodes.AddRange(children);
        }

        /// <summary>A node with a name, a label and an icon name (VWG).</summary>
        public TreeNode(string name, string label, string icon) : this(label)
        {
            Name = name;
            if (!string.IsNullOrEmpty(icon)) Image = new IconResourceHandle(icon);
        }

        public TreeNodeCollection Nodes { get; private set; }
        public TreeNode Parent { get; internal set; }
        internal TreeView OwnerView;

        public TreeView TreeView { get { return Parent != null ? Parent.TreeView : OwnerView; } }

        public string Text { get { return _text; } set { _text = value ?? string.Empty; } }

        /// <summary>The node's text (VWG).</summary>
        public string Label { get { return Text; } set { Text = value; } }

        public string Name { get; set; }
        public object Tag { get; set; }
        public Color ForeColor { get; set; }
        public Font NodeFont { get; set; }
        public int ImageIndex { get; set; }
        public int SelectedImageIndex { get; set; }
        public ResourceHandle Image { get; set; }
        public ResourceHandle ExpandedImage { get; set; }
        public bool IsExpanded { get; set; }

        /// <summary>True when the node has child nodes (VWG).</summary>
        public bool HasNodes { get { return Nodes.Count > 0; } }

        public bool Checked { get; set; }

        private TreeNodeCollection Siblings
        {
            get { return Parent != null ? Parent.Nodes : (OwnerView != null ? OwnerView.Nodes : null); }
        }

        public int Index { get { return Siblings == null ? -1 : Siblings.IndexOf(this); } }

        public TreeNode NextNode
        {
            get
            {
                int i = Index;
                return i >= 0 && i + 1 < Siblings.Count ? Siblings[i + 1] : null;
            }
        }

        public TreeNode PrevNode
        {
            get
            {
                int i = Index;
                return i > 0 ? Siblings[i - 1] : null;
            }
        }

        /// <summary>Expands the node, raising BeforeExpand (which may fill it or cancel).</summary>
        public void Expand()
        {
            if (TreeView != null)
            {
                var before = new TreeViewCancelEventArgs(this);
                TreeView.OnBeforeExpand(before);
                if (before.Cancel) return;
            }
            IsExpanded = true;
        }

        public void ExpandAll()
        {
            Expand();
            foreach (TreeNode n in Nodes.ToArray()) n.ExpandAll();
        }

        public void Collapse()
        {
            IsExpanded = false;
            foreach (TreeNode n in Nodes.ToArray()) n.Collapse();
        }

        public void EnsureVisible()
        {
            // In this stub only the ancestors are expanded; WinForms also scrolls the tree so the
            // node is shown.
            for (TreeNode p = Parent; p != null; p = p.Parent)
                if (!p.IsExpanded) p.Expand();
        }

        /// <summary>Redraws the node (VWG); nothing to do here.</summary>
        public void Update(bool recursive) { }

        public void Remove()
        {
            if (Siblings != null) Siblings.Remove(this);
        }

        public override string ToString()
        {
            return "TreeNode: " + Text;
        }
    }

    public class TreeNodeCollection : Collection<TreeNode>
    {
        private readonly TreeView _view;
        private readonly TreeNode _owner;

        internal TreeNodeCollection(TreeView view, TreeNode owner)
        {
            _view = view;
            _owner = owner;
        }

        public TreeNode this[string key]
        {
            get { return this.FirstOrDefault(n => string.Equals(n.Name, key, StringComparison.OrdinalIgnoreCase)); }
        }

        public new int Add(TreeNode node)
        {
            base.Add(node);
            return Count - 1;
        }

        public TreeNode Add(string text)
        {
            var node = new TreeNode(text);
            Add(node);
            return node;
        }

        public TreeNode Add(string key, string text)
        {
            var node = new TreeNode(text) { Name = key };
            Add(node);
            return node;
        }

        public void AddRange(TreeNode[] nodes)
        {
            if (nodes != null)
                foreach (TreeNode n in nodes) Add(n);
        }

        public bool ContainsKey(string key) { return this[key] != null; }

        /// <summary>
        /// A node that is still in another collection is reparented without being removed from it,
        /// whereas WinForms throws ArgumentException when a node is added in more than one place.
        /// </summary>
        protected override void InsertItem(int index, TreeNode item)
        {
            base.InsertItem(index, item);
            item.Parent = _owner;
            item.OwnerView = _view;
        }

        protected override void RemoveItem(int index)
        {
            Detach(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (TreeNode n in this.ToArray()) Detach(n);
            base.ClearItems();
        }

        protected override void SetItem(int index, TreeNode item)
        {
            RemoveAt(index);
            Insert(index, item);
        }

        private void Detach(TreeNode node)
        {
            TreeView tv = node.TreeView;
            if (tv != null && tv.SelectedNode != null)
                for (TreeNode n = tv.SelectedNode; n != null; n = n.Parent)
                    if (n == node)
                    {
                        tv.SelectedNode = null;
                        break;
                    }
            node.Parent = null;
            node.OwnerView = null;
        }
    }
}
