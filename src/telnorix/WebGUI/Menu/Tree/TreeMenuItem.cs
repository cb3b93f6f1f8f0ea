/*
 * Wraps one menu entry definition as a tree node, taking its text from the entry's Name and its
 * icon from the entry's icon name and module type. The constructor may substitute a default
 * handler type for parent entries that have no module of their own. With auto-disable on, it
 * disables entries that end up with no module type, and it decides whether construction errors are
 * logged or thrown. Enabled state is shown by graying the text color and restoring it later.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;
using Gizmox.WebGUI.Common.Resources;
using System.Drawing;
using telnorix.Application;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Application.MenuBase.Events;
using telnorix.Application.Interfaces;
using telnorix.Base.Helpers;

namespace telnorix.WebGUI.Menu.Tree
{
    public class TreeMenuItem : TreeNode, IAppMenuItem
    {
        private IAppMenuEntryDefinition m_menuEntryDefinition;
        private Color m_color;            // Store Text Color
        private ResourceHandle m_icon; // Store Image
        private IAppModuleVisual m_runModule;
        private string m_id;

        public IAppMenuEntryDefinition MenuEntryDefinition
        {
            get { return m_menuEntryDefinition; }
            // Setting the definition also resolves and applies the node icon, so the icon always
            // follows the current definition.
            set
            {
                m_menuEntryDefinition = value;
                m_icon = VWGMenuHelper.GetMenuIcon(m_menuEntryDefinition.IconName
                                                   , m_menuEntryDefinition.ModuleClassType);
                this.Image = m_icon;
            }
        }

        #region private properties
        private bool m_enabled = true;

        #endregion

        #region constructors

        /// <summary>
        /// Text comes from the entry's Name through the base constructor; any failure afterwards
        /// disables the node.
        /// </summary>
        public TreeMenuItem(IAppMenuEntryDefinition menuEntryDefinition, bool autoDisableIfNoModule, Type defaultModule)
            : base(menuEntryDefinition.Name)
        {
            try
            {
                this.MenuEntryDefinition = menuEntryDefinition;
                this.m_id = menuEntryDefinition.ID;
                
                // A parent entry with no module of its own gets the default handler's
                // assembly-qualified name written into its definition, so it counts as having a
                // module in the check below.
                if ((menuEntryDefinition.ModuleClassType == null)
                    && menuEntryDefinition.HasChildMenus
                    && (defaultModule != null))
                {
                    menuEntryDefinition.ModuleClassName = defaultModule.AssemblyQualifiedName;
                }

                if (autoDisableIfNoModule)
                {
                    // For example, a leaf entry with no module type becomes disabled, while a
                    // parent that received the default handler stays enabled.
                    this.Enabled = menuEntryDefinition.ModuleClassType != null;
                }
            }
            catch (Exception ex)
            {

                this.Enabled = false;
                string sMessage = string.Format("Error when trying to instantiate class {0}"
                                                , menuEntryDefinition.ModuleClassName);
                // With auto-disable on, a failure is only logged and the disabled node is kept;
                // otherwise it is rethrown as an ArgumentException that wraps the original error.
                if (autoDisableIfNoModule)
                {
                    // we don't want to crash on error here since Module parameters can be null [i.e. Menu definition only]. 
                    ErrorHandler.LogError(sMessage, ex);
                }
                else
                {
                    throw new ArgumentException(sMessage, ex);
                }
            }
        }

        #endregion

        #region public properties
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

        public bool Enabled
        {
            get { return m_enabled; }
            set
            {
                // The color is saved only when changing to disabled and restored when changing
                // back. Because nodes start enabled, the first real change is always to disabled,
                // so a color is saved before any restore happens.
                if (m_enabled != value)
                {
                    m_enabled = value;
                    if (!m_enabled)
                    {

                        m_color = this.ForeColor;
                        this.ForeColor = Color.Gray;
                    }
                    else
                    {
                        this.ForeColor = m_color;
                    }
                }
                // The node is refreshed on every assignment, even when the value does not change.
                this.Update(true);
            }
        }

        public ResourceHandle Icon
        {
            get { return m_icon; }
            set { m_icon = value; }
        }
        /// <summary>
        /// Returns the owning tree view cast to IAppMenu.
        /// </summary>
        public IAppMenu Parent { get { return (IAppMenu)this.TreeView; } }
        public IAppModuleVisual LinkedModule
        {
            get { return m_runModule; }
            set { m_runModule = value; }
        }

        public string MenuItemID
        {
            get { return this.m_id; }
        }

        #endregion

        /// <summary>
        /// Recursive: true as soon as any TreeMenuItem descendant, at any depth, is enabled. Nodes
        /// of other types are ignored along with their subtrees.
        /// </summary>
        internal bool HasEnabledChild()
        {
            // try to find out whether this branch has an enabled child: 
            // we don't want to show a branch with only disabled children...
            bool result = false;
            foreach (TreeNode n in this.Nodes)
            {
                TreeMenuItem mn = n as TreeMenuItem;
                if (mn != null)
                {
                    if (mn.Enabled || mn.HasEnabledChild())
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }


        #region IAppMenuItem Members

        /// <summary>
        /// Explicit interface implementation that maps the menu item's text straight onto the
        /// node's Text.
        /// </summary>
        string IAppMenuItem.Text
        {
            get { return this.Text; }
            set {this.Text = value; }
        }

        #endregion
    }
}
