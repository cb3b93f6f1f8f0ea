/*
 * Builds a tool bar from a list of menu entry definitions and lets callers find, unlink or
 * activate its items. InitMenu replaces all buttons: each top entry becomes a BarMenuItem button,
 * and an entry with children also gets a drop-down ContextMenu that FillMenu fills recursively
 * with PadMenuItem entries. Every item created is announced through MenuItemAdded. A parent that
 * came out disabled is enabled again when one of its children is enabled. DetachModule and
 * ActivateMenuItem walk the whole tree depth first through FindItem and GetChildItems and act on
 * the first match only; clicks on buttons and ActivateMenuItem both end in MenuItemClick.
 * AutoDisableIfNoModule and DefaultMenuHandler are handed to each item as it is built.
 */
using System;
using System.Collections.Generic;
using Gizmox.WebGUI.Forms;
using telnorix.Application.Interfaces;
using telnorix.Application.MenuBase.Events;
using telnorix.Application.MenuBase.Interfaces;

namespace telnorix.WebGUI.Menu.Bar
{
    /// <summary>
    /// A tool bar menu: one <see cref="BarMenuItem"/> button per top entry, child entries in drop-down menus of <see cref="PadMenuItem"/>.
    /// </summary>
    public class BarMenu : ToolBar, IAppMenu
    {
        #region Constructor

        public BarMenu()
        {
            AutoHideModules = true;
            // Clicks on top-level buttons reach MenuItemClick only through this handler.
            ButtonClick += new ToolBarButtonClickEventHandler(BarMenu_ButtonClick);
        }

        #endregion

        #region Properties

        public IAppModuleVisual Host { get; set; }

        public bool AutoHideModules { get; set; }

        public bool AutoDisableIfNoModule { get; set; }

        public Type DefaultMenuHandler { get; set; }

        /// <summary>
        /// Walks Buttons anew on each enumeration and yields only buttons that are IAppMenuItem;
        /// drop-down entries are not included here and are reached through GetChildItems instead.
        /// </summary>
        public IEnumerable<IAppMenuItem> ChildMenuItems
        {
            get
            {
                foreach (object button in Buttons)
                {
                    IAppMenuItem menuItem = button as IAppMenuItem;
                    if (menuItem != null)
                    {
                        yield return menuItem;
                    }
                }
            }
        }

        #endregion

        #region Events

        public event AppMenuEventHandler MenuItemClick;

        public event AppMenuEventHandler MenuItemAdded;

        private void OnMenuItemClick(IAppMenuItem menuItem)
        {
            // A null item, such as a clicked button that is not an IAppMenuItem, raises nothing.
            if (MenuItemClick != null && menuItem != null)
            {
                MenuItemClick(this, new AppMenuEventArgs(menuItem));
            }
        }

        private void OnMenuItemAdded(IAppMenuItem menuItem)
        {
            if (MenuItemAdded != null)
            {
                MenuItemAdded(this, new AppMenuEventArgs(menuItem));
            }
        }

        private void BarMenu_ButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            OnMenuItemClick(e.Button as IAppMenuItem);
        }

        #endregion

        #region IAppMenu

        public void InitMenu(List<IAppMenuEntryDefinition> menuDefinition)
        {
            // Clearing first makes a second call rebuild the bar instead of appending to it; a
            // null definition list throws on the foreach below.
            Buttons.Clear();
            foreach (IAppMenuEntryDefinition menuEntry in menuDefinition)
            {
                BarMenuItem button = new BarMenuItem(menuEntry, AutoDisableIfNoModule, DefaultMenuHandler, this);
                if (menuEntry.HasChildMenus)
                {
                    button.Style = ToolBarButtonStyle.DropDownButton;
                    // The drop-down is filled before the enable check below, because
                    // HasEnabledChild can only see children that are already there.
                    button.DropDownMenu = new ContextMenu();
                    FillMenu(button.DropDownMenu.MenuItems, menuEntry.ChildMenus);
                    // For example, a button built disabled whose drop-down holds one enabled entry
                    // is switched on, so that entry stays reachable.
                    if (!button.Enabled && button.HasEnabledChild())
                    {
                        button.Enabled = true;
                    }
                }
                // A button is added and announced after its drop-down entries, so for top entries
                // MenuItemAdded fires for the children first; nested PadMenuItems below are
                // announced before their own children.
                Buttons.Add(button);
                OnMenuItemAdded(button);
            }
        }

        private void FillMenu(Gizmox.WebGUI.Forms.Menu.MenuItemCollection items, List<IAppMenuEntryDefinition> menuDefinition)
        {
            foreach (IAppMenuEntryDefinition menuEntry in menuDefinition)
            {
                PadMenuItem item = new PadMenuItem(menuEntry, AutoDisableIfNoModule, DefaultMenuHandler, this);
                items.Add(item);
                OnMenuItemAdded(item);
                if (menuEntry.HasChildMenus)
                {
                    // Recursion goes into the item's own MenuItems, so entries may nest to any
                    // depth.
                    FillMenu(item.MenuItems, menuEntry.ChildMenus);
                    if (!item.Enabled && item.HasEnabledChild())
                    {
                        item.Enabled = true;
                    }
                }
            }
        }

        public bool DetachModule(IAppModuleVisual module)
        {
            // Only the first item linked to the module is unlinked, and the result tells whether
            // one was found. With a null module, the first item without a linked module matches,
            // and the call returns true without changing anything.
            return FindItem(ChildMenuItems, i => i.LinkedModule == module, i => i.LinkedModule = null) != null;
        }

        public IAppMenuItem ActivateMenuItem(MenuItemActivator activator)
        {
            // The first item the activator accepts gets OnMenuItemClick, which raises
            // MenuItemClick if anyone subscribed; the item is returned, or null when none matched.
            return FindItem(ChildMenuItems, i => activator(i), OnMenuItemClick);
        }

        /// <summary>
        /// The child items of an item: for a button, the entries of its drop-down menu.
        /// </summary>
        private static IEnumerable<IAppMenuItem> GetChildItems(IAppMenuItem item)
        {
            // A button keeps its children in its drop-down menu, so they are gathered from there
            // into a new list; any other item supplies its own ChildMenuItems.
            BarMenuItem button = item as BarMenuItem;
            if (button != null && button.DropDownMenu != null)
            {
                List<IAppMenuItem> items = new List<IAppMenuItem>();
                foreach (object child in button.DropDownMenu.MenuItems)
                {
                    if (child is IAppMenuItem)
                    {
                        items.Add((IAppMenuItem)child);
                    }
                }
                return items;
            }
            return item.ChildMenuItems;
        }

        /// <summary>
        /// Finds the first item (depth first) matching the condition and applies the action to it.
        /// </summary>
        private static IAppMenuItem FindItem(IEnumerable<IAppMenuItem> items, Predicate<IAppMenuItem> match, Action<IAppMenuItem> action)
        {
            // Ends a branch whose item has no child collection.
            if (items == null)
            {
                return null;
            }
            foreach (IAppMenuItem item in items)
            {
                // Each item is tested before its children, so if a button and one of its drop-down
                // entries both match, the button is the one acted on and returned.
                if (match(item))
                {
                    action(item);
                    return item;
                }
                IAppMenuItem child = FindItem(GetChildItems(item), match, action);
                if (child != null)
                {
                    return child;
                }
            }
            return null;
        }

        #endregion
    }
}
