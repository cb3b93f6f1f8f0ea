/*
 * Builds and drives a tree-view application menu from a list of menu entry definitions, wrapping
 * each entry in a TreeMenuItem node. InitMenu clears the tree, fills it recursively and then
 * expands or collapses it according to ExpandMode; MenuItemAdded fires for every node as it is
 * created. Mouse clicks and ActivateMenuItem both end in the MenuItemClick event, and in MenuMode
 * a click first collapses the tree and reopens only the clicked node's branch. DetachModule lets a
 * host clear a module link from whichever node holds it.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using telnorix.Application;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Application.MenuBase.Events;
using System.Drawing;


namespace telnorix.WebGUI.Menu.Tree
{
    /// <summary>
    /// Only two distinct values exist: Expand equals TreeMode, while Collapse and Single both equal
    /// MenuMode.
    /// </summary>
    public enum TreeExpandMode { TreeMode, MenuMode, Expand = TreeMode, Collapse = MenuMode, Single = MenuMode }

    public class TreeMenu : TreeView, IAppMenu
    {
        private IAppModuleVisual m_host;
        private TreeExpandMode m_expandMode;
        private bool m_autoDisableIfNoModule;
        private Type m_defaultMenuHandler;

        public TreeMenu()
        {
            this.AutoHideModules = true;
            this.NodeMouseClick += new TreeNodeMouseClickEventHandler(MenuItemMouseClick);
        }

        #region private functions
        /// <summary>
        /// Depth-first: each node is added to its collection and announced through MenuItemAdded
        /// before its children are built, so handlers see a node that is already attached but still
        /// has no children.
        /// </summary>
        private void FillTree(TreeNodeCollection treeNodeCollection, List<IAppMenuEntryDefinition> menuDef)
        {
            foreach (IAppMenuEntryDefinition menuEntry in menuDef)
            {
                TreeNode newTreeMenuItem = new TreeMenuItem(menuEntry, m_autoDisableIfNoModule, m_defaultMenuHandler);
                // The font is rebuilt from name and size only, so every node starts in regular
                // style whatever style the tree's own font has.
                newTreeMenuItem.NodeFont = new Font(this.Font.Name, this.Font.Size);
                treeNodeCollection.Add(newTreeMenuItem);
                OnMenuItemAdded((TreeMenuItem)newTreeMenuItem);

                if (menuEntry.HasChildMenus)
                {
                    FillTree(((TreeMenuItem)newTreeMenuItem).Nodes, menuEntry.ChildMenus);
                    // Children are built first so this check can see them; a disabled parent with
                    // any enabled descendant at any depth is switched back on so that its children
                    // stay reachable.
                    if (!((TreeMenuItem)newTreeMenuItem).Enabled &&
                        ((TreeMenuItem)newTreeMenuItem).HasEnabledChild())
                    {
                        // WinForm's TreeNode class will do this for us, so we have to mimick its behavour...
                        ((TreeMenuItem)newTreeMenuItem).Enabled = true; 
                    }
                }
            }
        }

        /// <summary>
        /// Searches depth-first for the first node linked to the module, clears that link and
        /// selects the node's parent, which is null for a top-level node. Nodes that are not
        /// TreeMenuItem are skipped together with their subtrees. Returns true when a link was
        /// cleared.
        /// </summary>
        private bool DetachModule(TreeNodeCollection nodes, IAppModuleVisual module)
        {
            bool result = false;
            foreach (TreeNode node in nodes)
            {
                TreeMenuItem treemenuNode = node as TreeMenuItem;
                if (treemenuNode != null)
                {
                    if (treemenuNode.LinkedModule == module)
                    {
                        treemenuNode.LinkedModule = null;
                        this.SelectedNode = node.Parent;
                        result = true;
                        break;
                    }
                    else
                    {
                        if (node.HasNodes)
                        {
                            result = DetachModule(node.Nodes, module);
                            if (result) break;
                        }
                    }
                }
            }
            return result;
        }

        private void MenuItemMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // In MenuMode the whole tree collapses and only the path down to the clicked node
            // reopens, so at most one branch stays expanded.
            if (m_expandMode == TreeExpandMode.MenuMode)
            {
                CollapseAll();
                ExpandBranch(e.Node);
            }

            // A node that is not an IAppMenuItem yields null, and OnMenuItemClick then raises
            // nothing.
            IAppMenuItem clickedMenuItem = e.Node as IAppMenuItem;

            this.OnMenuItemClick(clickedMenuItem);
        }

        /// <summary>
        /// Recurses up to the root first, then expands each ancestor on the way back down, ending
        /// with the node itself. Nodes without children are not expanded.
        /// </summary>
        private void ExpandBranch(TreeNode currentNode)
        {
            if (currentNode.Parent != null)
                if (currentNode.Parent != null) ExpandBranch(currentNode.Parent);

            if (currentNode.HasNodes)
            {
                currentNode.Expand();
            }
        }
        #endregion

       

        #region public properties

        public bool AutoHideModules { get; set; }

        public bool AutoDisableIfNoModule
        {
            get { return m_autoDisableIfNoModule; }
            set { m_autoDisableIfNoModule = value; }
        }

        public TreeExpandMode ExpandMode
        {
            get { return m_expandMode; }
            set { m_expandMode = value; }
        }

        #endregion
        #region public functions

        #region IMenu Members

        public void InitMenu(List<IAppMenuEntryDefinition> menuDefinition)
        {
            this.Nodes.Clear();
            FillTree(this.Nodes, menuDefinition);

            // Because the enum has just two distinct values, exactly one of these branches runs.
            if (m_expandMode == TreeExpandMode.MenuMode) this.CollapseAll();
            else if (m_expandMode == TreeExpandMode.TreeMode) this.ExpandAll();
        }

        /// <summary>
        /// Event that will be triggered when a MenuItem is Clicked
        /// </summary>
        public event AppMenuEventHandler MenuItemClick;


        /// <summary>
        /// Event that will be triggered when a MenuItem is added in the Menu, can be used to modify style of Menu
        /// </summary>
        public event AppMenuEventHandler MenuItemAdded;
        #endregion
        #endregion


        #region IAppMenu Members

        public IAppModuleVisual Host
        {
            get { return m_host; }
            set { m_host = value; }
        }

        /// <summary>
        /// Starts the recursive search at the top-level nodes.
        /// </summary>
        public bool DetachModule(IAppModuleVisual module)
        {
            return DetachModule(Nodes, module);
        }
        
        public Type DefaultMenuHandler
        {
            get { return m_defaultMenuHandler; }
            set { m_defaultMenuHandler = value; }
        }

        /// <summary>
        /// Skips raising the event when there are no subscribers or the item is null.
        /// </summary>
        private void OnMenuItemClick(IAppMenuItem menuItem)
        {
            if ((MenuItemClick != null) && (menuItem != null))
                MenuItemClick(this, new AppMenuEventArgs(menuItem));
        }

        private void OnMenuItemAdded(IAppMenuItem menuItem)
        {
            if ((MenuItemAdded != null) && (menuItem != null))
                MenuItemAdded(this, new AppMenuEventArgs(menuItem));
        }
        #endregion

        #region IAppMenu Members


        /// <summary>
        /// Lazily yields only top-level nodes that implement IAppMenuItem; deeper levels are
        /// reached through each item's own ChildMenuItems.
        /// </summary>
        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            get 
            {
                foreach (TreeNode childMenu in this.Nodes)
                {
                    IAppMenuItem menuItem = childMenu as IAppMenuItem;
                    if (menuItem != null) yield return menuItem;
                }
            }
        }

        #endregion


        #region IAppMenu Members


        public IAppMenuItem ActivateMenuItem(telnorix.Application.MenuBase.Interfaces.MenuItemActivator activator)
        {
            return ActivateMenuItem(activator, this.Nodes); 
        }

        /// <summary>
        /// Pre-order, depth-first search: the first node the activator accepts gets the click
        /// event, is scrolled into view and is selected, in that order. The activator is also
        /// called for nodes that are not IAppMenuItem, in which case it receives null. Returns null
        /// when nothing matches. Unlike a mouse click, this does not collapse other branches in
        /// MenuMode.
        /// </summary>
        private IAppMenuItem ActivateMenuItem(telnorix.Application.MenuBase.Interfaces.MenuItemActivator activator, TreeNodeCollection Nodes)
        {
            foreach (TreeNode childMenu in Nodes)
            {
                IAppMenuItem menuItem = childMenu as IAppMenuItem;
                if (activator(menuItem))
                {
                    this.OnMenuItemClick(menuItem);
                    childMenu.EnsureVisible();
                    this.SelectedNode = childMenu;
                    return menuItem;
                }
                else
                {
                    IAppMenuItem result = ActivateMenuItem(activator, childMenu.Nodes);
                    if (result != null)
                        return result;
                }
            }
            return null;
        }


        #endregion
    }
}
