// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): list controls - ComboBox (items or a bound data source with
// DisplayMember/ValueMember/SelectedValue) and ListView with its items; selection setters raise the change events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>Common part of the controls that show a list bound to a data source.</summary>
    public abstract class ListControl : Control
    {
        private object _dataSource;
        private string _displayMember = string.Empty;
        private string _valueMember = string.Empty;

        public event EventHandler SelectedValueChanged;

        protected virtual void OnSelectedValueChanged(EventArgs e) { if (SelectedValueChanged != null) SelectedValueChanged(this, e); }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as BindingSource;
                if (old != null) old.ListChanged -= SourceListChanged;
                _dataSource = value;
                var bs = value as BindingSource;
                if (bs != null) bs.ListChanged += SourceListChanged;
                RefreshItems();
            }
        }

        private void SourceListChanged(object sender, ListChangedEventArgs e) { RefreshItems(); }

        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value ?? string.Empty; RefreshItems(); }
        }

        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value ?? string.Empty; }
        }

        public bool FormattingEnabled { get; set; }
        public string FormatString { get; set; }

        public abstract int SelectedIndex { get; set; }

        protected abstract object SelectedObject { get; }

        protected abstract IList ItemList { get; }

        /// <summary>Refills the items from the data source.</summary>
        protected abstract void RefreshItems();

        public object SelectedValue
        {
            get
            {
                object item = SelectedObject;
                return item == null ? null : ListHelper.GetValue(item, _valueMember);
            }
            set
            {
                IList items = ItemList;
                int index = -1;
                for (int i = 0; i < items.Count && value != null; i++)
                    if (ListHelper.ValueEquals(ListHelper.GetValue(items[i], _valueMember), value)) { index = i; break; }
                SelectedIndex = index;
            }
        }

        public string GetItemText(object item)
        {
            object value = ListHelper.GetValue(item, _displayMember);
            return value == null ? string.Empty : Convert.ToString(value);
        }
    }

    public class ComboBox : ListControl
    {
        private int _selectedIndex = -1;
        private bool _boundToSource;

        public ComboBox()
        {
            Items = new ObjectCollection(this);
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        public ObjectCollection Items { get; private set; }

        protected override IList ItemList { get { return Items; } }

        public ComboBoxStyle DropDownStyle { get; set; }
        public int DropDownWidth { get; set; }
        public string ColorMember { get; set; }

        protected virtual bool IsCustomDropDown { get { return false; } }

        protected virtual Form GetCustomDropDown() { return null; }

        public event EventHandler SelectedIndexChanged;

        protected virtual void OnSelectedIndexChanged(EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); }

        public override int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (value < -1 || value >= Items.Count) throw new ArgumentOutOfRangeException("value");
                if (value == _selectedIndex) return;
                _selectedIndex = value;
                base.Text = value < 0 ? string.Empty : GetItemText(Items[value]);
                OnSelectedIndexChanged(EventArgs.Empty);
                OnSelectedValueChanged(EventArgs.Empty);
            }
        }

        public object SelectedItem
        {
            get { return SelectedObject; }
            set { SelectedIndex = value == null ? -1 : Items.IndexOf(value); }
        }

        protected override object SelectedObject { get { return _selectedIndex >= 0 ? Items[_selectedIndex] : null; } }

        /// <summary>Setting the text selects the item showing it, if any; a free text typed in a DropDown leaves no item
        /// selected (SelectedIndex -1, as the browser posts it), without a change event.</summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                int found = -1;
                for (int i = 0; i < Items.Count && found < 0; i++)
                    if (GetItemText(Items[i]) == value) found = i;
                if (found >= 0) SelectedIndex = found;
                else if (DropDownStyle == ComboBoxStyle.DropDown && !string.IsNullOrEmpty(value)) _selectedIndex = -1;
                base.Text = value;
            }
        }

        protected override void RefreshItems()
        {
            object selected = SelectedObject;
            IList list = ListHelper.GetList(DataSource);
            if (list != null)
            {
                Items.Filling = true;
                Items.Clear();
                foreach (object item in list) Items.Add(item);
                Items.Filling = false;
                _selectedIndex = -1;
                int index = selected != null ? Items.IndexOf(selected) : -1;
                SelectedIndex = index >= 0 ? index : (Items.Count > 0 ? 0 : -1);
            }
            else if (DataSource == null && _boundToSource)
                Items.Clear();
            else if (_selectedIndex >= 0)
                base.Text = GetItemText(Items[_selectedIndex]);
            _boundToSource = list != null;
        }

        private void ItemsChanged()
        {
            if (_selectedIndex >= Items.Count) SelectedIndex = -1;
        }

        public class ObjectCollection : Collection<object>
        {
            private readonly ComboBox _owner;

            internal bool Filling;

            public ObjectCollection(ComboBox owner) { _owner = owner; }

            /// <summary>
            /// Unlike WinForms, which throws ArgumentNullException for a null item and
            /// ArgumentException while a DataSource is set, this stub's Add, AddRange and Insert
            /// accept both.
            /// </summary>
            public new int Add(object item)
            {
                base.Add(item);
                return Count - 1;
            }

            public void AddRange(object[] items)
            {
                foreach (object item in items) base.Add(item);
            }

            protected override void RemoveItem(int index)
            {
                base.RemoveItem(index);
                if (!Filling) _owner.ItemsChanged();
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                if (!Filling) _owner.ItemsChanged();
            }
        }
    }

    public class ListView : Control
    {
        public ListView()
        {
            Items = new ListViewItemCollection(this);
            MultiSelect = true;
            ItemsPerPage = 20;
        }

        public ListViewItemCollection Items { get; private set; }
        public bool MultiSelect { get; set; }

        /// <summary>Paging (VWG), stored.</summary>
        public int ItemsPerPage { get; set; }
        public int CurrentPage { get; set; }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler ItemActivate;

        protected virtual void OnSelectedIndexChanged(EventArgs e) { if (SelectedIndexChanged != null) SelectedIndexChanged(this, e); }
        protected virtual void OnItemActivate(EventArgs e) { if (ItemActivate != null) ItemActivate(this, e); }

        public ReadOnlyCollection<ListViewItem> SelectedItems
        {
            get { return new ReadOnlyCollection<ListViewItem>(Items.Where(i => i.Selected).ToList()); }
        }

        /// <summary>Index of the first selected item, or -1 (VWG).</summary>
        public int SelectedIndex
        {
            get
            {
                ListViewItem item = SelectedItem;
                return item == null ? -1 : item.Index;
            }
            set { SelectedItem = value >= 0 && value < Items.Count ? Items[value] : null; }
        }

        /// <summary>The selected item (VWG); setting it selects that item alone.</summary>
        public ListViewItem SelectedItem
        {
            get { return Items.FirstOrDefault(i => i.Selected); }
            set
            {
                foreach (ListViewItem item in Items)
                    if (item != value) item.SetSelected(false);
                if (value != null) value.SetSelected(true);
                OnSelectedIndexChanged(EventArgs.Empty);
            }
        }

        internal void ItemSelected(ListViewItem item)
        {
            if (item.Selected && !MultiSelect)
                foreach (ListViewItem other in Items)
                    if (other != item) other.SetSelected(false);
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        /// <summary>
        /// The body is empty in this stub, whereas WinForms scrolls the list until the item at the
        /// index is in view.
        /// </summary>
        public void EnsureVisible(int index) { }

        /// <summary>Host hook: the user double-clicks an item.</summary>
        public void PerformItemActivate(ListViewItem item)
        {
            SelectedItem = item;
            OnDoubleClick(EventArgs.Empty);
            OnItemActivate(EventArgs.Empty);
        }

        public class ListViewItemCollection : Collection<ListViewItem>
        {
            private readonly ListView _owner;

            public ListViewItemCollection(ListView owner) { _owner = owner; }

            public new ListViewItem Add(ListViewItem item)
            {
                base.Add(item);
                return item;
            }

            public ListViewItem Add(string text) { return Add(new ListViewItem(text)); }

            public void AddRange(ListViewItem[] items)
            {
                foreach (ListViewItem item in items) Add(item);
            }

            /// <summary>
            /// An item that already belongs to another ListView is taken over without leaving it,
            /// whereas WinForms throws ArgumentException when an item is added in more than one
            /// place.
            /// </summary>
            protected override void InsertItem(int index, ListViewItem item)
            {
                base.InsertItem(index, item);
                item.ListView = _owner;
            }

            protected override void RemoveItem(int index)
            {
                this[index].ListView = null;
                base.RemoveItem(index);
            }

            protected override void ClearItems()
            {
                foreach (ListViewItem item in this) item.ListView = null;
                base.ClearItems();
            }
        }
    }

    public class ListViewItem
    {
        private bool _selected;

        public ListViewItem() : this(string.Empty) { }

        public ListViewItem(string text) : this(new[] { text }, -1) { }

        public ListViewItem(string text, int imageIndex) : this(new[] { text }, imageIndex) { }

        public ListViewItem(string[] items) : this(items, -1) { }

        public ListViewItem(string[] items, int imageIndex)
        {
            SubItems = new ListViewSubItemCollection(this);
            foreach (string s in items) SubItems.Add(s);
            if (SubItems.Count == 0) SubItems.Add(string.Empty);
            ImageIndex = imageIndex;
        }

        public ListViewItem(string[] items, int imageIndex, Color foreColor, Color backColor, Font font) : this(items, imageIndex)
        {
            ForeColor = foreColor;
            BackColor = backColor;
            Font = font;
        }

        public ListViewItem(ListViewSubItem[] subItems, int imageIndex)
        {
            SubItems = new ListViewSubItemCollection(this);
            foreach (ListViewSubItem s in subItems) SubItems.Add(s);
            if (SubItems.Count == 0) SubItems.Add(string.Empty);
            ImageIndex = imageIndex;
        }

        public ListViewSubItemCollection SubItems { get; private set; }

        public string Text
        {
            get { return SubItems[0].Text; }
            set { SubItems[0].Text = value; }
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public int ImageIndex { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
        public ListView ListView { get; internal set; }
        public int Index { get { return ListView == null ? -1 : ListView.Items.IndexOf(this); } }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                _selected = value;
                if (ListView != null) ListView.ItemSelected(this);
            }
        }

        internal void SetSelected(bool value) { _selected = value; }

        public class ListViewSubItem
        {
            public ListViewSubItem() { Text = string.Empty; }

            public ListViewSubItem(ListViewItem owner, string text) { Text = text ?? string.Empty; }

            public string Text { get; set; }
        }

        public class ListViewSubItemCollection : Collection<ListViewSubItem>
        {
            private readonly ListViewItem _owner;

            public ListViewSubItemCollection(ListViewItem owner) { _owner = owner; }

            public ListViewSubItem Add(string text)
            {
                var s = new ListViewSubItem(_owner, text);
                Add(s);
                return s;
            }
        }
    }
}
