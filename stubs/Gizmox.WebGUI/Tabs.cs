// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): tab controls (NavigationTabs/NavigationTab, WorkspaceTabs/
// WorkspaceTab), ToolBar with ToolBarButtons and drop-down Menus.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>A control whose tab pages are its child controls of type TTab; one is selected.</summary>
    public abstract class TabsControl<TTab> : Control, ISupportInitialize where TTab : Control
    {
        private int _selectedIndex = -1;

        protected TabsControl()
        {
            TabPages = new TabPageCollection(this);
        }

        public TabPageCollection TabPages { get; private set; }

        public event EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= TabPages.Count) throw new ArgumentOutOfRangeException("value");
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        public TTab SelectedItem
        {
            get { return _selectedIndex >= 0 && _selectedIndex < TabPages.Count ? TabPages[_selectedIndex] : null; }
            set { SelectedIndex = value == null ? -1 : TabPages.IndexOf(value); }
        }

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            if (_selectedIndex < 0 && e.Control is TTab) _selectedIndex = 0;
            base.OnControlAdded(e);
        }

        protected override void OnControlRemoved(ControlEventArgs e)
        {
            if (_selectedIndex >= TabPages.Count) _selectedIndex = TabPages.Count - 1;
            base.OnControlRemoved(e);
        }

        /// <summary>The tab pages, kept as the owner's child controls.</summary>
        public class TabPageCollection : IEnumerable<TTab>
        {
            private readonly Control _owner;

            internal TabPageCollection(Control owner) { _owner = owner; }

            private IEnumerable<TTab> Pages { get { return _owner.Controls.OfType<TTab>(); } }

            public int Count { get { return Pages.Count(); } }
            public TTab this[int index] { get { return Pages.ElementAt(index); } }
            public void Add(TTab tab) { _owner.Controls.Add(tab); }
            public void AddRange(TTab[] tabs) { foreach (TTab t in tabs) Add(t); }
            public void Remove(TTab tab) { _owner.Controls.Remove(tab); }
            public void RemoveAt(int index) { Remove(this[index]); }
            public bool Contains(TTab tab) { return Pages.Contains(tab); }
            public int IndexOf(TTab tab) { return Pages.ToList().IndexOf(tab); }
            public void Clear() { foreach (TTab t in Pages.ToArray()) Remove(t); }
            public IEnumerator<TTab> GetEnumerator() { return Pages.ToList().GetEnumerator(); }
            IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
        }
    }

    public class NavigationTabs : TabsControl<NavigationTab>
    {
    }

    public class NavigationTab : Panel
    {
        public NavigationTab() { }

        public NavigationTab(string text) { Text = text; }

        public ResourceHandle Image { get; set; }
        public bool Extra { get; set; }

        /// <summary>The NavigationTabs holding this tab.</summary>
        public NavigationTabs NavigationTabs { get { return Parent as NavigationTabs; } }
    }

    public class WorkspaceTabs : TabsControl<WorkspaceTab>
    {
        public bool ShowCloseButton { get; set; }
    }

    public class WorkspaceTab : Panel
    {
        public WorkspaceTab() { }

        public WorkspaceTab(string text) { Text = text; }

        public ResourceHandle Image { get; set; }
    }

    public enum ToolBarButtonStyle { PushButton = 1, ToggleButton = 2, Separator = 3, DropDownButton = 4 }

    public class ToolBarButtonClickEventArgs : EventArgs
    {
        public ToolBarButtonClickEventArgs(ToolBarButton button) { Button = button; }

        public ToolBarButton Button { get; private set; }
    }

    public delegate void ToolBarButtonClickEventHandler(object sender, ToolBarButtonClickEventArgs e);

    public class ToolBar : Control
    {
        public ToolBar()
        {
            Buttons = new ToolBarButtonCollection(this);
        }

        public ToolBarButtonCollection Buttons { get; private set; }
        public ToolBarAppearance Appearance { get; set; }
        public ToolBarTextAlign TextAlign { get; set; }
        public bool DragHandle { get; set; }
        public bool MenuHandle { get; set; }
        public bool DropDownArrows { get; set; }
        public bool ShowToolTips { get; set; }
        public Size ImageSize { get; set; }

        public event ToolBarButtonClickEventHandler ButtonClick;

        protected virtual void OnButtonClick(ToolBarButtonClickEventArgs e) { if (ButtonClick != null) ButtonClick(this, e); }

        /// <summary>Host hook: the user clicks a button (its Click, then the bar's ButtonClick).</summary>
        public void PerformButtonClick(ToolBarButton button)
        {
            if (!button.Enabled) return;
            button.RaiseClick();
            OnButtonClick(new ToolBarButtonClickEventArgs(button));
        }

        public class ToolBarButtonCollection : Collection<ToolBarButton>
        {
            private readonly ToolBar _owner;

            public ToolBarButtonCollection(ToolBar owner) { _owner = owner; }

            public void AddRange(ToolBarButton[] buttons)
            {
                foreach (ToolBarButton b in buttons) Add(b);
            }

            protected override void InsertItem(int index, ToolBarButton item)
            {
                base.InsertItem(index, item);
                item.Parent = _owner;
            }

            protected override void RemoveItem(int index)
            {
                this[index].Parent = null;
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (ToolBarButton b in this) b.Parent = null;
                base.ClearItems();
            }
        }
    }

    public class ToolBarButton : Component
    {
        public ToolBarButton()
        {
            Name = string.Empty;
            Text = string.Empty;
            Enabled = true;
            Visible = true;
        }

        public ToolBarButton(string text) : this() { Text = text; }

        /// <summary>A button with a name and a text (VWG).</summary>
        public ToolBarButton(string name, string text) : this(text) { Name = name; }

        public ToolBar Parent { get; internal set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public ResourceHandle Image { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public ToolBarButtonStyle Style { get; set; }
        public object Tag { get; set; }
        public Menu DropDownMenu { get; set; }
        public string CustomStyle { get; set; }
        public Font Font { get; set; }

        /// <summary>Width of the button (VWG).</summary>
        public int Size { get; set; }

        public event EventHandler Click;

        protected virtual void OnClick(EventArgs e) { if (Click != null) Click(this, e); }

        internal void RaiseClick() { OnClick(EventArgs.Empty); }
    }

    public abstract class Menu : Component
    {
        protected Menu()
        {
            MenuItems = new MenuItemCollection(this);
        }

        public MenuItemCollection MenuItems { get; private set; }

        public class MenuItemCollection : Collection<MenuItem>
        {
            private readonly Menu _owner;

            public MenuItemCollection(Menu owner) { _owner = owner; }

            public MenuItem Add(string text)
            {
                var item = new MenuItem(text);
                Add(item);
                return item;
            }

            public void AddRange(MenuItem[] items)
            {
                foreach (MenuItem item in items) Add(item);
            }
        }
    }

    public class ContextMenu : Menu
    {
    }

    public class MenuItem : Menu
    {
        public MenuItem(string text) { Text = text; Enabled = true; }

        public string Text { get; set; }

        public bool Enabled { get; set; }
    }
}
