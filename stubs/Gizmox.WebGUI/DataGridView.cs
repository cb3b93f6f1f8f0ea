// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): DataGridView with its columns, rows and cells. Bound to a list
// data source it makes one row per item (DataBoundItem) and reads each cell from the column's DataPropertyName;
// unbound cells hold their own values; VirtualMode cells ask CellValueNeeded. Selection follows WinForms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace Gizmox.WebGUI.Forms
{
    public class DataGridViewCellEventArgs : EventArgs
    {
        public DataGridViewCellEventArgs(int columnIndex, int rowIndex)
        {
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }

        public int ColumnIndex { get; private set; }
        public int RowIndex { get; private set; }
    }

    public delegate void DataGridViewCellEventHandler(object sender, DataGridViewCellEventArgs e);

    public class DataGridViewCellMouseEventArgs : DataGridViewCellEventArgs
    {
        public DataGridViewCellMouseEventArgs(int columnIndex, int rowIndex) : base(columnIndex, rowIndex) { }
    }

    public delegate void DataGridViewCellMouseEventHandler(object sender, DataGridViewCellMouseEventArgs e);

    public class DataGridViewCellValueEventArgs : DataGridViewCellEventArgs
    {
        public DataGridViewCellValueEventArgs(int columnIndex, int rowIndex) : base(columnIndex, rowIndex) { }

        public object Value { get; set; }
    }

    public delegate void DataGridViewCellValueEventHandler(object sender, DataGridViewCellValueEventArgs e);

    public class DataGridViewBindingCompleteEventArgs : EventArgs
    {
        public DataGridViewBindingCompleteEventArgs(ListChangedType listChangedType) { ListChangedType = listChangedType; }

        public ListChangedType ListChangedType { get; private set; }
    }

    public delegate void DataGridViewBindingCompleteEventHandler(object sender, DataGridViewBindingCompleteEventArgs e);

    public class DataGridViewCellStyle
    {
        public DataGridViewContentAlignment Alignment { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }
        public Color SelectionBackColor { get; set; }
        public Color SelectionForeColor { get; set; }
        public Font Font { get; set; }
        public string Format { get; set; }
        public IFormatProvider FormatProvider { get; set; }
        public object NullValue { get; set; }
        public Padding Padding { get; set; }
        public DataGridViewTriState WrapMode { get; set; }
    }

    /// <summary>A panel inside a cell (VWG).</summary>
    public class DataGridViewCellPanel : Panel
    {
    }

    public class DataGridViewColumnHeaderCell
    {
        public SortOrder SortGlyphDirection { get; set; }
        public object Value { get; set; }
        public string ToolTipText { get; set; }
    }

    public class DataGridViewColumn : Component
    {
        private DataGridViewCellStyle _style;

        public DataGridViewColumn()
        {
            Name = string.Empty;
            HeaderText = string.Empty;
            DataPropertyName = string.Empty;
            Visible = true;
            Width = 100;
            HeaderCell = new DataGridViewColumnHeaderCell();
        }

        public DataGridView DataGridView { get; internal set; }
        public int Index { get { return DataGridView == null ? -1 : DataGridView.Columns.IndexOf(this); } }
        public string Name { get; set; }
        public string HeaderText { get; set; }
        public string DataPropertyName { get; set; }
        public bool Visible { get; set; }
        public int Width { get; set; }
        /// <summary>
        /// WinForms defaults MinimumWidth to 5. In this stub it starts at 0, and Width is never
        /// held to it.
        /// </summary>
        public int MinimumWidth { get; set; }
        public bool ReadOnly { get; set; }
        public DataGridViewTriState Resizable { get; set; }
        public DataGridViewColumnSortMode SortMode { get; set; }
        public DataGridViewAutoSizeColumnMode AutoSizeMode { get; set; }
        public DataGridViewColumnHeaderCell HeaderCell { get; set; }
        public string ToolTipText { get; set; }
        public object Tag { get; set; }

        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return _style ?? (_style = new DataGridViewCellStyle()); }
            set { _style = value; }
        }

        internal DataGridViewCellStyle Style { get { return _style; } }
    }

    public class DataGridViewTextBoxColumn : DataGridViewColumn
    {
        /// <summary>A text column sorts on a header click unless told otherwise (WinForms' default).</summary>
        public DataGridViewTextBoxColumn()
        {
            SortMode = DataGridViewColumnSortMode.Automatic;
        }
    }

    public class DataGridViewCheckBoxColumn : DataGridViewColumn
    {
        public FlatStyle FlatStyle { get; set; }
    }

    public class DataGridViewButtonColumn : DataGridViewColumn
    {
        public FlatStyle FlatStyle { get; set; }
        public string Text { get; set; }
        public bool UseColumnTextForButtonValue { get; set; }
    }

    public class DataGridViewImageColumn : DataGridViewColumn
    {
        public DataGridViewImageCellLayout ImageLayout { get; set; }
        public string Description { get; set; }
    }

    public class DataGridViewLinkColumn : DataGridViewColumn
    {
        public Color LinkColor { get; set; }
        public Color ActiveLinkColor { get; set; }
        public Color VisitedLinkColor { get; set; }
        public LinkBehavior LinkBehavior { get; set; }
        public bool TrackVisitedState { get; set; }

        /// <summary>Link target (VWG).</summary>
        public string Url { get; set; }

        public bool ClientMode { get; set; }
    }

    public class DataGridViewColumnCollection : Collection<DataGridViewColumn>
    {
        private readonly DataGridView _grid;

        public DataGridViewColumnCollection(DataGridView grid) { _grid = grid; }

        public DataGridViewColumn this[string columnName]
        {
            get { return this.FirstOrDefault(c => string.Equals(c.Name, columnName, StringComparison.OrdinalIgnoreCase)); }
        }

        public new int Add(DataGridViewColumn column)
        {
            base.Add(column);
            return Count - 1;
        }

        public int Add(string columnName, string headerText)
        {
            return Add(new DataGridViewTextBoxColumn { Name = columnName, HeaderText = headerText });
        }

        public void AddRange(params DataGridViewColumn[] columns)
        {
            foreach (DataGridViewColumn c in columns) Add(c);
        }

        public bool Contains(string columnName) { return this[columnName] != null; }

        protected override void InsertItem(int index, DataGridViewColumn item)
        {
            base.InsertItem(index, item);
            item.DataGridView = _grid;
            foreach (DataGridViewRow row in _grid.Rows) row.Cells.Insert(index, new DataGridViewCell());
        }

        protected override void RemoveItem(int index)
        {
            this[index].DataGridView = null;
            base.RemoveItem(index);
            foreach (DataGridViewRow row in _grid.Rows) row.Cells.RemoveAt(index);
        }

        protected override void ClearItems()
        {
            foreach (DataGridViewColumn c in this) c.DataGridView = null;
            base.ClearItems();
            foreach (DataGridViewRow row in _grid.Rows) row.Cells.Clear();
        }

        protected override void SetItem(int index, DataGridViewColumn item)
        {
            RemoveAt(index);
            Insert(index, item);
        }
    }

    public class DataGridViewCell
    {
        private object _value;
        private bool _hasValue;
        private DataGridViewCellStyle _style;
        private DataGridViewCellPanel _panel;

        public DataGridViewRow OwningRow { get; internal set; }
        public DataGridView DataGridView { get { return OwningRow == null ? null : OwningRow.DataGridView; } }
        public int ColumnIndex { get { return OwningRow == null ? -1 : OwningRow.Cells.IndexOf(this); } }
        public int RowIndex { get { return OwningRow == null ? -1 : OwningRow.Index; } }

        public DataGridViewColumn OwningColumn
        {
            get
            {
                DataGridView grid = DataGridView;
                int i = ColumnIndex;
                return grid != null && i >= 0 && i < grid.Columns.Count ? grid.Columns[i] : null;
            }
        }

        public object Tag { get; set; }
        public string ToolTipText { get; set; }
        public bool ReadOnly { get; set; }
        public bool Selected { get { return OwningRow != null && OwningRow.Selected; } }
        public bool Visible { get { return OwningColumn == null || OwningColumn.Visible; } }

        /// <summary>Cell spanning (VWG), stored.</summary>
        public int Colspan { get; set; }
        public int Rowspan { get; set; }

        public Size Size
        {
            get { return new Size(OwningColumn == null ? 0 : OwningColumn.Width, OwningRow == null ? 0 : OwningRow.Height); }
        }

        /// <summary>A panel of controls shown in the cell (VWG).</summary>
        public DataGridViewCellPanel Panel { get { return _panel ?? (_panel = new DataGridViewCellPanel()); } }

        public DataGridViewCellStyle Style
        {
            get { return _style ?? (_style = new DataGridViewCellStyle()); }
            set { _style = value; }
        }

        private string BoundMember
        {
            get
            {
                DataGridViewColumn column = OwningColumn;
                return column != null && OwningRow.DataBoundItem != null && !string.IsNullOrEmpty(column.DataPropertyName) ? column.DataPropertyName : null;
            }
        }

        /// <summary>The cell's value: its own, the bound item's member, the column text, or CellValueNeeded's in VirtualMode.</summary>
        public object Value
        {
            get
            {
                if (_hasValue) return _value;
                if (BoundMember != null) return ListHelper.GetValue(OwningRow.DataBoundItem, BoundMember);
                var button = OwningColumn as DataGridViewButtonColumn;
                if (button != null && button.UseColumnTextForButtonValue) return button.Text;
                DataGridView grid = DataGridView;
                if (grid != null && grid.VirtualMode)
                {
                    var e = new DataGridViewCellValueEventArgs(ColumnIndex, RowIndex);
                    grid.RaiseCellValueNeeded(e);
                    return e.Value;
                }
                return null;
            }
            set
            {
                if (BoundMember != null)
                {
                    try
                    {
                        ListHelper.SetValue(OwningRow.DataBoundItem, BoundMember, value, CultureInfo.CurrentCulture);
                        return;
                    }
                    catch (Exception) { }
                }
                _value = value;
                _hasValue = true;
            }
        }

        /// <summary>The value as shown: formatted with the column's or grid's cell style.</summary>
        public object FormattedValue
        {
            get
            {
                // WinForms resolves a cell's inherited style through the row's DefaultCellStyle
                // and AlternatingRowsDefaultCellStyle as well. This stub consults only the cell's
                // own style, the column's and the grid's DefaultCellStyle, and it uses whichever
                // of them first has a Format.
                DataGridViewCellStyle style = _style;
                if (style == null || style.Format == null) style = OwningColumn != null && OwningColumn.Style != null ? OwningColumn.Style : style;
                if ((style == null || style.Format == null) && DataGridView != null) style = DataGridView.DefaultCellStyle;
                object value = Value;
                if (value == null || value is DBNull) return style != null && style.NullValue != null ? Convert.ToString(style.NullValue) : string.Empty;
                var formattable = value as IFormattable;
                if (formattable != null && style != null && !string.IsNullOrEmpty(style.Format))
                    return formattable.ToString(style.Format, style.FormatProvider ?? CultureInfo.CurrentCulture);
                return Convert.ToString(value, style != null && style.FormatProvider != null ? style.FormatProvider : CultureInfo.CurrentCulture);
            }
        }
    }

    public class DataGridViewCellCollection : Collection<DataGridViewCell>
    {
        private readonly DataGridViewRow _row;

        public DataGridViewCellCollection(DataGridViewRow row) { _row = row; }

        public DataGridViewCell this[string columnName]
        {
            get
            {
                DataGridViewColumn column = _row.DataGridView == null ? null : _row.DataGridView.Columns[columnName];
                if (column == null) throw new ArgumentException("Column named " + columnName + " cannot be found.", "columnName");
                return this[column.Index];
            }
        }

        protected override void InsertItem(int index, DataGridViewCell item)
        {
            base.InsertItem(index, item);
            item.OwningRow = _row;
        }
    }

    public class DataGridViewRow
    {
        private DataGridViewCellStyle _style;
        private bool _selected;

        public DataGridViewRow()
        {
            Cells = new DataGridViewCellCollection(this);
            Height = 22;
            Visible = true;
        }

        public DataGridView DataGridView { get; internal set; }
        public int Index { get { return DataGridView == null ? -1 : DataGridView.Rows.IndexOf(this); } }
        public DataGridViewCellCollection Cells { get; private set; }
        public object DataBoundItem { get; internal set; }
        public int Height { get; set; }
        public bool ReadOnly { get; set; }
        public bool Visible { get; set; }
        public DataGridViewTriState Resizable { get; set; }
        public object Tag { get; set; }

        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return _style ?? (_style = new DataGridViewCellStyle()); }
            set { _style = value; }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value) return;
                if (DataGridView != null) DataGridView.SetRowSelected(this, value);
                else _selected = value;
            }
        }

        internal void SetSelected(bool value) { _selected = value; }

        public bool SetValues(params object[] values)
        {
            for (int i = 0; i < values.Length && i < Cells.Count; i++) Cells[i].Value = values[i];
            return values.Length <= Cells.Count;
        }
    }

    public class DataGridViewRowCollection : IEnumerable<DataGridViewRow>
    {
        private readonly DataGridView _grid;
        private readonly List<DataGridViewRow> _rows = new List<DataGridViewRow>();

        public DataGridViewRowCollection(DataGridView grid) { _grid = grid; }

        public int Count { get { return _rows.Count; } }
        public DataGridViewRow this[int index] { get { return _rows[index]; } }

        public int Add() { return Add(new DataGridViewRow { Height = _grid.RowTemplate.Height }); }

        public int Add(params object[] values)
        {
            var row = new DataGridViewRow { Height = _grid.RowTemplate.Height };
            int index = Add(row);
            row.SetValues(values);
            return index;
        }

        public int Add(DataGridViewRow row)
        {
            Insert(_rows.Count, row);
            return _rows.Count - 1;
        }

        public void AddRange(params DataGridViewRow[] rows)
        {
            foreach (DataGridViewRow r in rows) Add(r);
        }

        public void Insert(int index, DataGridViewRow row)
        {
            // WinForms throws InvalidOperationException here when the grid is data-bound or has no
            // columns. This stub checks neither. WinForms also builds a new row's cells from each
            // column's cell template. Here every missing cell is a plain DataGridViewCell, and
            // nothing from RowTemplate is copied but the Height its callers set.
            row.DataGridView = _grid;
            while (row.Cells.Count < _grid.Columns.Count) row.Cells.Add(new DataGridViewCell());
            _rows.Insert(index, row);
        }

        public void Remove(DataGridViewRow row)
        {
            int i = _rows.IndexOf(row);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            DataGridViewRow row = _rows[index];
            _rows.RemoveAt(index);
            _grid.RowRemoved(row);
            row.DataGridView = null;
        }

        public void Clear()
        {
            DataGridViewRow[] rows = _rows.ToArray();
            _rows.Clear();
            foreach (DataGridViewRow r in rows)
            {
                _grid.RowRemoved(r);
                r.DataGridView = null;
            }
        }

        public int IndexOf(DataGridViewRow row) { return _rows.IndexOf(row); }
        public bool Contains(DataGridViewRow row) { return _rows.Contains(row); }
        public IEnumerator<DataGridViewRow> GetEnumerator() { return _rows.ToList().GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class DataGridViewSelectedRowCollection : ReadOnlyCollection<DataGridViewRow>
    {
        internal DataGridViewSelectedRowCollection(IList<DataGridViewRow> rows) : base(rows) { }
    }

    public class DataGridView : Control, ISupportInitialize
    {
        private object _dataSource;
        private string _dataMember = string.Empty;
        private DataGridViewCell _currentCell;
        private DataGridViewCellStyle _defaultCellStyle;
        private bool _syncing;

        public DataGridView()
        {
            Columns = new DataGridViewColumnCollection(this);
            Rows = new DataGridViewRowCollection(this);
            RowTemplate = new DataGridViewRow();
            AutoGenerateColumns = true;
            MultiSelect = true;
            // In WinForms, AllowUserToAddRows adds an extra empty new row at the end, which
            // Rows.Count includes, whenever the grid is not read-only. This stub stores the flag
            // but never adds that row, so Rows.Count counts only the rows added in code or from
            // the data source.
            AllowUserToAddRows = true;
            AllowUserToDeleteRows = true;
            AllowUserToResizeColumns = true;
            AllowUserToResizeRows = true;
            RowHeadersVisible = true;
            SelectionMode = DataGridViewSelectionMode.RowHeaderSelect;
            ColumnHeadersHeight = 23;
            VirtualBlockSize = 20;
        }

        #region Events

        public event DataGridViewCellEventHandler CellClick;
        public event DataGridViewCellEventHandler CellContentClick;
        public event DataGridViewCellEventHandler CellDoubleClick;
        public event DataGridViewCellEventHandler CellContentDoubleClick;
        public event DataGridViewCellValueEventHandler CellValueNeeded;
        public event DataGridViewCellMouseEventHandler ColumnHeaderMouseClick;
        public event DataGridViewBindingCompleteEventHandler DataBindingComplete;
        public event EventHandler SelectionChanged;

        protected virtual void OnCellClick(DataGridViewCellEventArgs e) { if (CellClick != null) CellClick(this, e); }
        protected virtual void OnCellContentClick(DataGridViewCellEventArgs e) { if (CellContentClick != null) CellContentClick(this, e); }
        protected virtual void OnCellDoubleClick(DataGridViewCellEventArgs e) { if (CellDoubleClick != null) CellDoubleClick(this, e); }
        protected virtual void OnCellContentDoubleClick(DataGridViewCellEventArgs e) { if (CellContentDoubleClick != null) CellContentDoubleClick(this, e); }
        protected virtual void OnCellValueNeeded(DataGridViewCellValueEventArgs e) { if (CellValueNeeded != null) CellValueNeeded(this, e); }
        protected virtual void OnColumnHeaderMouseClick(DataGridViewCellMouseEventArgs e) { if (ColumnHeaderMouseClick != null) ColumnHeaderMouseClick(this, e); }
        protected virtual void OnDataBindingComplete(DataGridViewBindingCompleteEventArgs e) { if (DataBindingComplete != null) DataBindingComplete(this, e); }
        protected virtual void OnSelectionChanged(EventArgs e) { if (SelectionChanged != null) SelectionChanged(this, e); }

        internal void RaiseCellValueNeeded(DataGridViewCellValueEventArgs e) { OnCellValueNeeded(e); }

        #endregion

        #region Structure and styling

        public DataGridViewColumnCollection Columns { get; private set; }
        public DataGridViewRowCollection Rows { get; private set; }
        public DataGridViewRow RowTemplate { get; set; }
        public bool AutoGenerateColumns { get; set; }
        public bool VirtualMode { get; set; }
        public bool ReadOnly { get; set; }
        public bool MultiSelect { get; set; }
        public DataGridViewSelectionMode SelectionMode { get; set; }
        public bool AllowUserToAddRows { get; set; }
        public bool AllowUserToDeleteRows { get; set; }
        public bool AllowUserToResizeColumns { get; set; }
        public bool AllowUserToResizeRows { get; set; }
        public bool RowHeadersVisible { get; set; }
        public int RowHeadersWidth { get; set; }
        public int ColumnHeadersHeight { get; set; }
        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode { get; set; }
        public DataGridViewAutoSizeRowsMode AutoSizeRowsMode { get; set; }
        public DataGridViewCellBorderStyle CellBorderStyle { get; set; }
        public ScrollBars ScrollBars { get; set; }
        public bool ShowCellToolTips { get; set; }
        public Color BackgroundColor { get; set; }
        /// <summary>
        /// These three styles stay null until set in this stub. WinForms returns a default style
        /// object from them.
        /// </summary>
        public DataGridViewCellStyle ColumnHeadersDefaultCellStyle { get; set; }
        public DataGridViewCellStyle RowHeadersDefaultCellStyle { get; set; }
        public DataGridViewCellStyle AlternatingRowsDefaultCellStyle { get; set; }

        public DataGridViewCellStyle DefaultCellStyle
        {
            get { return _defaultCellStyle ?? (_defaultCellStyle = new DataGridViewCellStyle()); }
            set { _defaultCellStyle = value; }
        }

        /// <summary>Paging (VWG), stored.</summary>
        public int CurrentPage { get; set; }
        public int VirtualBlockSize { get; set; }

        /// <summary>Number of rows; setting it (unbound / VirtualMode) adds or removes empty rows.</summary>
        public int RowCount
        {
            get { return Rows.Count; }
            set
            {
                while (Rows.Count > value) Rows.RemoveAt(Rows.Count - 1);
                while (Rows.Count < value) Rows.Add();
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        #endregion

        #region Data binding

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as BindingSource;
                if (old != null)
                {
                    old.ListChanged -= SourceListChanged;
                    old.PositionChanged -= SourcePositionChanged;
                }
                _dataSource = value;
                var bs = value as BindingSource;
                if (bs != null)
                {
                    bs.ListChanged += SourceListChanged;
                    bs.PositionChanged += SourcePositionChanged;
                }
                Rebind();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value ?? string.Empty; Rebind(); }
        }

        /// <summary>
        /// Every list change, including a single item edit or insert, rebuilds all rows and resets
        /// the current cell here. WinForms updates the affected rows in place and keeps the current
        /// row.
        /// </summary>
        private void SourceListChanged(object sender, ListChangedEventArgs e) { Rebind(); }

        private void SourcePositionChanged(object sender, EventArgs e)
        {
            var bs = (BindingSource)sender;
            if (!_syncing && bs.Position >= 0 && bs.Position < Rows.Count) SelectCurrent(Rows[bs.Position]);
        }

        /// <summary>Rebuilds the rows from the data source: one row per item.</summary>
        private void Rebind()
        {
            bool hadSelection = _currentCell != null || Rows.Any(r => r.Selected);
            _currentCell = null;
            Rows.Clear();
            object source = _dataSource;
            if (source != null && _dataMember.Length > 0) source = ListHelper.GetValue(ListHelper.GetList(source).Cast<object>().FirstOrDefault(), _dataMember);
            IList list = ListHelper.GetList(source);
            if (list != null)
            {
                if (AutoGenerateColumns) GenerateColumns(ListHelper.GetItemType(list));
                foreach (object item in list) Rows.Add(new DataGridViewRow { DataBoundItem = item, Height = RowTemplate.Height });
            }
            var bs = _dataSource as BindingSource;
            int current = bs != null ? bs.Position : 0;
            if (current >= 0 && current < Rows.Count) SelectCurrent(Rows[current]);
            else if (hadSelection) OnSelectionChanged(EventArgs.Empty);
            // This stub always reports Reset. WinForms passes the ListChangedType of the change
            // that caused the binding.
            OnDataBindingComplete(new DataGridViewBindingCompleteEventArgs(ListChangedType.Reset));
        }

        private void GenerateColumns(Type itemType)
        {
            if (itemType == null) return;
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(itemType))
            {
                if (!p.IsBrowsable || Columns.Any(c => c.DataPropertyName == p.Name)) continue;
                DataGridViewColumn column = p.PropertyType == typeof(bool) || p.PropertyType == typeof(bool?)
                    ? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
                    : new DataGridViewTextBoxColumn();
                column.Name = p.Name;
                column.HeaderText = p.DisplayName;
                column.DataPropertyName = p.Name;
                column.ReadOnly = p.IsReadOnly;
                Columns.Add(column);
            }
        }

        #endregion

        #region Selection

        public DataGridViewCell CurrentCell
        {
            get { return _currentCell; }
            set
            {
                // WinForms throws InvalidOperationException when the current cell is set to a cell
                // in a hidden column or row. This stub accepts it.
                if (value == null) _currentCell = null;
                else SelectCurrent(value.OwningRow, value);
            }
        }

        public DataGridViewRow CurrentRow { get { return _currentCell == null ? null : _currentCell.OwningRow; } }

        public DataGridViewSelectedRowCollection SelectedRows
        {
            get { return new DataGridViewSelectedRowCollection(Rows.Where(r => r.Selected).ToList()); }
        }

        public void ClearSelection()
        {
            bool changed = false;
            foreach (DataGridViewRow r in Rows)
                if (r.Selected)
                {
                    r.SetSelected(false);
                    changed = true;
                }
            if (changed) OnSelectionChanged(EventArgs.Empty);
        }

        /// <summary>Makes a row current (and its cell, or the first visible one) and selects it alone.</summary>
        private void SelectCurrent(DataGridViewRow row, DataGridViewCell cell = null)
        {
            if (cell == null) cell = row.Cells.FirstOrDefault(c => c.Visible) ?? row.Cells.FirstOrDefault();
            _currentCell = cell;
            bool selectionChanged = false;
            // The whole row becomes the only selected row, whatever SelectionMode is. In WinForms'
            // default RowHeaderSelect mode, a cell click selects only that cell, and a row is
            // selected only through its header.
            foreach (DataGridViewRow r in Rows)
                if (r.Selected != (r == row))
                {
                    r.SetSelected(r == row);
                    selectionChanged = true;
                }
            var bs = _dataSource as BindingSource;
            if (bs != null && row.Index < bs.Count && bs.Position != row.Index)
            {
                _syncing = true;
                try { bs.Position = row.Index; }
                finally { _syncing = false; }
            }
            if (selectionChanged) OnSelectionChanged(EventArgs.Empty);
        }

        internal void SetRowSelected(DataGridViewRow row, bool selected)
        {
            if (selected && !MultiSelect)
                foreach (DataGridViewRow r in Rows)
                    if (r != row) r.SetSelected(false);
            row.SetSelected(selected);
            OnSelectionChanged(EventArgs.Empty);
        }

        internal void RowRemoved(DataGridViewRow row)
        {
            if (_currentCell != null && _currentCell.OwningRow == row) _currentCell = null;
            if (row.Selected)
            {
                row.SetSelected(false);
                OnSelectionChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region Host hooks

        /// <summary>Host hook: the user clicks a cell (row -1 = header): the row becomes current (a check box cell flips), then CellClick and CellContentClick.</summary>
        public void PerformCellClick(int rowIndex, int columnIndex)
        {
            // A click on a check box cell here writes the flipped value straight into Value, and
            // through it into the bound item. In WinForms the click only makes the cell dirty, and
            // the value changes when the edit is committed.
            if (rowIndex >= 0 && columnIndex >= 0) CurrentCell = Rows[rowIndex].Cells[columnIndex];
            else if (rowIndex >= 0) SelectCurrent(Rows[rowIndex]);
            // An editable check box cell flips its value, as a click on its box does.
            if (rowIndex >= 0 && columnIndex >= 0 && Columns[columnIndex] is DataGridViewCheckBoxColumn && !ReadOnly && !Columns[columnIndex].ReadOnly && !CurrentCell.ReadOnly)
                CurrentCell.Value = !true.Equals(CurrentCell.Value);
            // CellContentClick is raised for every click here. WinForms raises it only when the
            // click lands on the cell's content, such as the box, button or link text.
            var e = new DataGridViewCellEventArgs(columnIndex, rowIndex);
            OnCellClick(e);
            OnCellContentClick(e);
        }

        /// <summary>Host hook: the user double-clicks a cell.</summary>
        public void PerformCellDoubleClick(int rowIndex, int columnIndex)
        {
            PerformCellClick(rowIndex, columnIndex);
            var e = new DataGridViewCellEventArgs(columnIndex, rowIndex);
            OnCellDoubleClick(e);
            OnCellContentDoubleClick(e);
        }

        /// <summary>Host hook: the user clicks a column header.</summary>
        public void PerformColumnHeaderClick(int columnIndex)
        {
            // WinForms, in Automatic SortMode on a bound grid whose list supports sorting, also
            // sorts by the column and sets its sort glyph. This stub only raises the event.
            OnColumnHeaderMouseClick(new DataGridViewCellMouseEventArgs(columnIndex, -1));
        }

        #endregion
    }
}
