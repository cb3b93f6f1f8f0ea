// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): data binding - BindingSource over list data sources, Binding /
// ControlBindingsCollection moving values between a control property and a data member in both directions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>Reads lists and members of data sources.</summary>
    internal static class ListHelper
    {
        /// <summary>The list behind a data source: a BindingSource's list, an IList, an enumeration, an empty list for a Type, or a one-item list.</summary>
        public static IList GetList(object dataSource)
        {
            if (dataSource == null) return null;
            var bs = dataSource as BindingSource;
            if (bs != null) return bs.List;
            var listSource = dataSource as IListSource;
            if (listSource != null) return listSource.GetList();
            var list = dataSource as IList;
            if (list != null) return list;
            var type = dataSource as Type;
            if (type != null) return (IList)Activator.CreateInstance(typeof(BindingList<>).MakeGenericType(type));
            var items = dataSource as IEnumerable;
            if (items != null && !(dataSource is string)) return new ArrayList(items.Cast<object>().ToArray());
            return new ArrayList { dataSource };
        }

        /// <summary>The type of the list's items.</summary>
        public static Type GetItemType(IList list)
        {
            if (list == null) return null;
            Type generic = list.GetType().GetInterfaces().Concat(new[] { list.GetType() })
                .FirstOrDefault(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>));
            if (generic != null && generic.GetGenericArguments()[0] != typeof(object)) return generic.GetGenericArguments()[0];
            if (list.GetType().IsArray) return list.GetType().GetElementType();
            return list.Count > 0 && list[0] != null ? list[0].GetType() : null;
        }

        private static PropertyDescriptor Find(object item, string name)
        {
            return TypeDescriptor.GetProperties(item).Find(name, true);
        }

        /// <summary>The value of a (dotted) member of an item; the item itself for an empty member.</summary>
        public static object GetValue(object item, string member)
        {
            if (string.IsNullOrEmpty(member)) return item;
            foreach (string name in member.Split('.'))
            {
                if (item == null) return null;
                PropertyDescriptor pd = Find(item, name);
                if (pd == null) return null;
                item = pd.GetValue(item);
            }
            return item;
        }

        /// <summary>Sets a (dotted) member of an item, converting the value to the member's type.</summary>
        public static void SetValue(object item, string member, object value, IFormatProvider culture)
        {
            string[] names = member.Split('.');
            for (int i = 0; i < names.Length - 1 && item != null; i++) item = GetValue(item, names[i]);
            PropertyDescriptor pd = item == null ? null : Find(item, names[names.Length - 1]);
            if (pd == null || pd.IsReadOnly) return;
            pd.SetValue(item, ConvertTo(value, pd.PropertyType, culture));
        }

        /// <summary>Converts a value to a type (null/DBNull to null or the default, strings parsed with the culture).</summary>
        public static object ConvertTo(object value, Type type, IFormatProvider culture)
        {
            Type target = Nullable.GetUnderlyingType(type) ?? type;
            if (value == null || value is DBNull || (value is string && (string)value == string.Empty && target != typeof(string)))
                return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            if (target.IsEnum) return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            if (target == typeof(string)) return Convert.ToString(value, culture);
            if (value is string)
                return TypeDescriptor.GetConverter(target).ConvertFrom(null, culture as CultureInfo ?? CultureInfo.CurrentCulture, value);
            return Convert.ChangeType(value, target, culture);
        }

        /// <summary>Equality of two values, also across numeric types.</summary>
        public static bool ValueEquals(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try
            {
                return Equals(ConvertTo(b, a.GetType(), CultureInfo.InvariantCulture), a);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Finds a property on the most derived type declaring it (hidden members do not clash).</summary>
        public static PropertyInfo GetProperty(Type type, string name)
        {
            for (; type != null; type = type.BaseType)
            {
                PropertyInfo p = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (p != null) return p;
            }
            return null;
        }
    }

    public class BindingSource : Component, IList, ISupportInitialize
    {
        private object _dataSource;
        private string _dataMember = string.Empty;
        private IList _list = new ArrayList();
        private int _position = -1;

        public BindingSource() { AllowNew = true; }

        public BindingSource(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public BindingSource(object dataSource, string dataMember) : this()
        {
            _dataMember = dataMember ?? string.Empty;
            DataSource = dataSource;
        }

        public event ListChangedEventHandler ListChanged;
        public event EventHandler CurrentChanged;
        public event EventHandler PositionChanged;

        protected virtual void OnListChanged(ListChangedEventArgs e) { if (ListChanged != null) ListChanged(this, e); }
        protected virtual void OnCurrentChanged(EventArgs e) { if (CurrentChanged != null) CurrentChanged(this, e); }
        protected virtual void OnPositionChanged(EventArgs e) { if (PositionChanged != null) PositionChanged(this, e); }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                ResetList();
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set
            {
                _dataMember = value ?? string.Empty;
                ResetList();
            }
        }

        private void ResetList()
        {
            object source = _dataSource;
            if (source != null && _dataMember.Length > 0 && !(source is Type)) source = ListHelper.GetValue(ListHelper.GetList(source).Cast<object>().FirstOrDefault(), _dataMember);
            _list = ListHelper.GetList(source) ?? new ArrayList();
            _position = _list.Count > 0 ? 0 : -1;
            ResetBindings(true);
        }

        public IList List { get { return _list; } }

        public bool AllowNew { get; set; }

        public int Count { get { return _list.Count; } }

        public object Current { get { return _position >= 0 && _position < _list.Count ? _list[_position] : null; } }

        public int Position
        {
            get { return _position; }
            set
            {
                int p = _list.Count == 0 ? -1 : Math.Max(0, Math.Min(value, _list.Count - 1));
                if (p == _position) return;
                _position = p;
                OnPositionChanged(EventArgs.Empty);
                OnCurrentChanged(EventArgs.Empty);
            }
        }

        /// <summary>Index of the first item whose property equals key, or -1.</summary>
        public int Find(string propertyName, object key)
        {
            // Any list is searched here, item by item; the Windows Forms BindingSource.Find throws
            // NotSupportedException unless the list is an IBindingList that supports searching.
            for (int i = 0; i < _list.Count; i++)
                if (ListHelper.ValueEquals(ListHelper.GetValue(_list[i], propertyName), key)) return i;
            return -1;
        }

        /// <summary>
        /// EndEdit does nothing in this stub; the Windows Forms BindingSource.EndEdit commits the
        /// pending edit of the current item, calling IEditableObject.EndEdit when the item
        /// implements it.
        /// </summary>
        public void EndEdit() { }
        public void BeginInit() { }
        public void EndInit() { }

        public void ResetBindings(bool metadataChanged)
        {
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
            OnCurrentChanged(EventArgs.Empty);
        }

        public int Add(object value)
        {
            int i = _list.Add(value);
            if (_position < 0) _position = 0;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, i));
            return i;
        }

        public void Insert(int index, object value)
        {
            _list.Insert(index, value);
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemAdded, index));
        }

        public void Remove(object value)
        {
            int i = _list.IndexOf(value);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
            if (_position >= _list.Count) _position = _list.Count - 1;
            OnListChanged(new ListChangedEventArgs(ListChangedType.ItemDeleted, index));
            OnCurrentChanged(EventArgs.Empty);
        }

        public void Clear()
        {
            _list.Clear();
            _position = -1;
            ResetBindings(false);
        }

        public bool Contains(object value) { return _list.Contains(value); }
        public int IndexOf(object value) { return _list.IndexOf(value); }

        public object this[int index]
        {
            get { return _list[index]; }
            set { _list[index] = value; OnListChanged(new ListChangedEventArgs(ListChangedType.ItemChanged, index)); }
        }

        public bool IsReadOnly { get { return _list.IsReadOnly; } }
        public bool IsFixedSize { get { return _list.IsFixedSize; } }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
        public void CopyTo(Array array, int index) { _list.CopyTo(array, index); }
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>Binds a control property to a member of a data source (a BindingSource's current item or an object).</summary>
    public class Binding
    {
        private readonly string _member;
        private bool _updating;
        private PropertyInfo _property;

        public Binding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, false, DataSourceUpdateMode.OnValidation, null, string.Empty, null) { }

        public Binding(string propertyName, object dataSource, string dataMember, bool formattingEnabled)
            : this(propertyName, dataSource, dataMember, formattingEnabled, DataSourceUpdateMode.OnValidation, null, string.Empty, null) { }

        public Binding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode)
            : this(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode, null, string.Empty, null) { }

        public Binding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue)
            : this(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode, nullValue, string.Empty, null) { }

        public Binding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue, string formatString)
            : this(propertyName, dataSource, dataMember, formattingEnabled, dataSourceUpdateMode, nullValue, formatString, null) { }

        public Binding(string propertyName, object dataSource, string dataMember, bool formattingEnabled, DataSourceUpdateMode dataSourceUpdateMode, object nullValue, string formatString, IFormatProvider formatInfo)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            _member = dataMember ?? string.Empty;
            FormattingEnabled = formattingEnabled;
            DataSourceUpdateMode = dataSourceUpdateMode;
            NullValue = nullValue;
            FormatString = formatString;
            FormatInfo = formatInfo;
        }

        public string PropertyName { get; private set; }
        public object DataSource { get; private set; }
        public string DataMember { get { return _member; } }
        public BindingMemberInfo BindingMemberInfo { get { return new BindingMemberInfo(_member); } }
        public Control Control { get; private set; }
        public bool FormattingEnabled { get; set; }
        public DataSourceUpdateMode DataSourceUpdateMode { get; set; }
        public object NullValue { get; set; }
        public string FormatString { get; set; }
        public IFormatProvider FormatInfo { get; set; }

        /// <summary>The object whose member is bound: the BindingSource's current item or the data source itself.</summary>
        private object Item
        {
            get
            {
                var bs = DataSource as BindingSource;
                if (bs != null) return bs.Current;
                if (DataSource is Type) return null;
                var list = DataSource as IList;
                if (list != null) return list.Count > 0 ? list[0] : null;
                return DataSource;
            }
        }

        private IFormatProvider Culture { get { return FormatInfo ?? CultureInfo.CurrentCulture; } }

        internal void Attach(Control control)
        {
            Control = control;
            _property = ListHelper.GetProperty(control.GetType(), PropertyName);
            EventInfo changed = control.GetType().GetEvent(PropertyName + "Changed");
            if (changed != null && changed.EventHandlerType == typeof(EventHandler)) changed.AddEventHandler(control, new EventHandler(ControlChanged));
            var bs = DataSource as BindingSource;
            if (bs != null)
            {
                // Only CurrentChanged of a BindingSource makes the control reread its value in
                // this stub; in Windows Forms a binding also rereads when the bound item reports a
                // property change, for example through INotifyPropertyChanged.
                bs.CurrentChanged += SourceChanged;
            }
            ReadValue();
        }

        internal void Detach()
        {
            EventInfo changed = Control.GetType().GetEvent(PropertyName + "Changed");
            if (changed != null && changed.EventHandlerType == typeof(EventHandler)) changed.RemoveEventHandler(Control, new EventHandler(ControlChanged));
            var bs = DataSource as BindingSource;
            if (bs != null)
            {
                bs.CurrentChanged -= SourceChanged;
            }
            Control = null;
        }

        private void SourceChanged(object sender, EventArgs e) { ReadValue(); }

        private void ControlChanged(object sender, EventArgs e)
        {
            // OnValidation and OnPropertyChanged both write back on every change event in this
            // stub; in Windows Forms OnValidation waits until the control validates.
            if (!_updating && DataSourceUpdateMode != DataSourceUpdateMode.Never) WriteValue();
        }

        /// <summary>Data member to control property.</summary>
        public void ReadValue()
        {
            if (Control == null || _property == null || !_property.CanWrite) return;
            object item = Item;
            object value = item == null ? null : ListHelper.GetValue(item, _member);
            Type type = _property.PropertyType;
            object shown;
            if (type == typeof(string))
            {
                if (value == null || value is DBNull) shown = NullValue == null ? string.Empty : Convert.ToString(NullValue, Culture);
                else if (FormattingEnabled && !string.IsNullOrEmpty(FormatString) && value is IFormattable) shown = ((IFormattable)value).ToString(FormatString, Culture);
                else shown = Convert.ToString(value, Culture);
            }
            else
            {
                try { shown = ListHelper.ConvertTo(value ?? NullValue, type, Culture); }
                catch (Exception) { return; }
            }
            _updating = true;
            try { _property.SetValue(Control, shown, null); }
            finally { _updating = false; }
        }

        /// <summary>Control property to data member.</summary>
        public void WriteValue()
        {
            object item = Item;
            if (Control == null || _property == null || item == null || _member.Length == 0) return;
            object value = _property.GetValue(Control, null);
            if (NullValue != null && value is string && (string)value == Convert.ToString(NullValue, Culture)) value = null;
            try { ListHelper.SetValue(item, _member, value, Culture); }
            catch (Exception) { }
        }
    }

    /// <summary>The parts of a binding's data member ("Path.Field").</summary>
    public struct BindingMemberInfo
    {
        private readonly string _member;

        public BindingMemberInfo(string dataMember) { _member = dataMember ?? string.Empty; }

        public string BindingField { get { return (_member ?? string.Empty).Substring((_member ?? string.Empty).LastIndexOf('.') + 1); } }
    }

    public class ControlBindingsCollection : Collection<Binding>
    {
        public ControlBindingsCollection(Control control) { Control = control; }

        public Control Control { get; private set; }

        public Binding this[string propertyName]
        {
            get { return this.FirstOrDefault(b => string.Equals(b.PropertyName, propertyName, StringComparison.OrdinalIgnoreCase)); }
        }

        public Binding Add(string propertyName, object dataSource, string dataMember)
        {
            var b = new Binding(propertyName, dataSource, dataMember);
            Add(b);
            return b;
        }

        public Binding Add(string propertyName, object dataSource, string dataMember, bool formattingEnabled)
        {
            var b = new Binding(propertyName, dataSource, dataMember, formattingEnabled);
            Add(b);
            return b;
        }

        protected override void InsertItem(int index, Binding item)
        {
            // A second binding for a property that is already bound is accepted in this stub;
            // Windows Forms throws ArgumentException for it.
            base.InsertItem(index, item);
            item.Attach(Control);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Detach();
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (Binding b in this) b.Detach();
            base.ClearItems();
        }

        protected override void SetItem(int index, Binding item)
        {
            RemoveAt(index);
            Insert(index, item);
        }
    }
}
