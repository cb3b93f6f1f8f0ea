// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): the headless control tree and the plain controls
// (Component, Control, containers, Label, TextBox, Button, CheckBox, RadioButton, PictureBox, HtmlBox ...).
// Nothing is drawn: layout and styling properties are stored state; events are raised by the property
// setters (as in WinForms) and by PerformClick-style calls that the host makes for the user.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    /// <summary>Base of the components (no Events member: derived classes use that name for their own types).</summary>
    public class Component : IComponent
    {
        public ISite Site { get; set; }

        public IContainer Container { get { return Site == null ? null : Site.Container; } }

        protected bool DesignMode { get { return Site != null && Site.DesignMode; } }

        public event EventHandler Disposed;

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing) return;
            if (Container != null) Container.Remove(this);
            if (Disposed != null) Disposed(this, EventArgs.Empty);
        }
    }

    /// <summary>Shows validation errors beside controls; the errors are kept per control.</summary>
    public class ErrorProvider : Component
    {
        private readonly System.Collections.Generic.Dictionary<Control, string> _errors = new System.Collections.Generic.Dictionary<Control, string>();

        public ErrorBlinkStyle BlinkStyle { get; set; }

        public void SetError(Control control, string value)
        {
            if (string.IsNullOrEmpty(value)) _errors.Remove(control);
            else _errors[control] = value;
        }

        public void Clear() { _errors.Clear(); }
    }

    public class Control : Component, IControl
    {
        private static Font _defaultFont;
        private Control _parent;
        private string _text = string.Empty;
        private bool _visible = true;
        private bool _enabled = true;
        private Size _size;
        private Font _font;
        private ControlBindingsCollection _dataBindings;

        public Control()
        {
            Controls = new ControlCollection(this);
            Name = string.Empty;
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            TabStop = true;
        }

        #region Tree

        public ControlCollection Controls { get; private set; }

        IEnumerable IControl.Controls { get { return Controls; } }

        public Control Parent
        {
            get { return _parent; }
            set
            {
                if (_parent == value) return;
                if (_parent != null) _parent.Controls.Remove(this);
                if (value != null) value.Controls.Add(this);
            }
        }

        /// <summary>The form the control lies on (VWG).</summary>
        public Form Form { get { return FindForm(); } }

        internal Form FindForm()
        {
            Control c = this;
            while (c != null && !(c is Form)) c = c._parent;
            return (Form)c;
        }

        /// <summary>The session context (VWG).</summary>
        public IContext Context { get { return VWGContext.Current; } }

        /// <summary>True when the control lies on a form that has been shown (loaded).</summary>
        internal bool IsLoaded
        {
            get
            {
                Form f = FindForm();
                return f != null && f.Loaded;
            }
        }

        /// <summary>Raises Load on the user controls of this tree that have not had it yet.</summary>
        internal virtual void RaiseLoad()
        {
            foreach (Control c in Controls.ToArray()) c.RaiseLoad();
        }

        public void BringToFront()
        {
            if (_parent != null) _parent.Controls.SetChildIndex(this, 0);
        }

        #endregion

        #region State

        public string Name { get; set; }

        public virtual string Text
        {
            get { return _text; }
            set
            {
                value = value ?? string.Empty;
                if (_text == value) return;
                _text = value;
                OnTextChanged(EventArgs.Empty);
            }
        }

        public object Tag { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                OnVisibleChanged(EventArgs.Empty);
            }
        }

        public bool Enabled
        {
            get { return _enabled && (Parent == null || Parent.Enabled); }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                OnEnabledChanged(EventArgs.Empty);
            }
        }

        public ControlBindingsCollection DataBindings
        {
            get { return _dataBindings ?? (_dataBindings = new ControlBindingsCollection(this)); }
        }

        /// <summary>Server timers owned by the control (VWG).</summary>
        public Timer[] RegisteredTimers { get; set; }

        /// <summary>
        /// Always reports success without checking whether the control is visible or enabled, and
        /// records no focus anywhere. In WinForms, by contrast, Focus returns false when the
        /// control cannot take the focus.
        /// </summary>
        public bool Focus() { return true; }

        public void Show() { Visible = true; }

        public void Hide() { Visible = false; }

        protected virtual bool IsDelayedDrawing { get { return false; } }

        #endregion

        #region Layout and styling (stored only)

        public DockStyle Dock { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Point Location { get; set; }

        public Size Size
        {
            get { return _size; }
            set
            {
                if (_size == value) return;
                _size = value;
                OnSizeChanged(EventArgs.Empty);
            }
        }

        public int Width { get { return Size.Width; } set { Size = new Size(value, Size.Height); } }
        public int Height { get { return Size.Height; } set { Size = new Size(Size.Width, value); } }
        public int Left { get { return Location.X; } set { Location = new Point(value, Location.Y); } }
        public int Top { get { return Location.Y; } set { Location = new Point(Location.X, value); } }
        public int Right { get { return Left + Width; } }
        public int Bottom { get { return Top + Height; } }
        /// <summary>
        /// Here the client size is simply the outer Size, and setting it resizes the whole control.
        /// In WinForms the client area leaves out borders and scroll bars, so there it is smaller
        /// than Size.
        /// </summary>
        public Size ClientSize { get { return Size; } set { Size = value; } }
        public Size MinimumSize { get; set; }
        public Size MaximumSize { get; set; }
        public Padding Margin { get; set; }
        public Padding Padding { get; set; }
        public bool AutoSize { get; set; }
        public Color BackColor { get; set; }
        public Color ForeColor { get; set; }

        public Font Font
        {
            get
            {
                if (_font != null) return _font;
                if (_parent != null) return _parent.Font;
                return _defaultFont ?? (_defaultFont = new Font(FontFamily.GenericSansSerif, 8.25f));
            }
            set { _font = value; }
        }

        public Cursor Cursor { get; set; }
        public int TabIndex { get; set; }
        public bool TabStop { get; set; }
        public bool AllowDrag { get; set; }
        public bool AllowDrop { get; set; }
        public bool AllowDragTargetsPropagation { get; set; }
        public BorderStyle BorderStyle { get; set; }
        public BorderColor BorderColor { get; set; }
        public BorderWidth BorderWidth { get; set; }
        public string CustomStyle { get; set; }
        public AutoValidate AutoValidate { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }

        public void SuspendLayout() { }
        public void ResumeLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void Update() { }
        public virtual void Refresh() { }

        #endregion

        #region Events

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event EventHandler TextChanged;
        public event EventHandler VisibleChanged;
        public event EventHandler EnabledChanged;
        public event EventHandler SizeChanged;
        public event ControlEventHandler ControlAdded;
        public event ControlEventHandler ControlRemoved;

        protected virtual void OnClick(EventArgs e) { if (Click != null) Click(this, e); }
        protected virtual void OnDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        protected virtual void OnTextChanged(EventArgs e) { if (TextChanged != null) TextChanged(this, e); }
        protected virtual void OnVisibleChanged(EventArgs e) { if (VisibleChanged != null) VisibleChanged(this, e); }
        protected virtual void OnEnabledChanged(EventArgs e) { if (EnabledChanged != null) EnabledChanged(this, e); }
        protected virtual void OnSizeChanged(EventArgs e) { if (SizeChanged != null) SizeChanged(this, e); }
        protected virtual void OnControlAdded(ControlEventArgs e) { if (ControlAdded != null) ControlAdded(this, e); }
        protected virtual void OnControlRemoved(ControlEventArgs e) { if (ControlRemoved != null) ControlRemoved(this, e); }

        /// <summary>Host hook: the user clicks the control.</summary>
        public void PerformClick()
        {
            if (Enabled) OnClick(EventArgs.Empty);
        }

        /// <summary>Host hook: the user double-clicks the control.</summary>
        public void PerformDoubleClick()
        {
            if (Enabled) OnDoubleClick(EventArgs.Empty);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (Control c in Controls.ToArray()) c.Dispose();
                Parent = null;
            }
            base.Dispose(disposing);
        }

        public override string ToString()
        {
            return GetType().FullName + ", Text: " + Text;
        }

        /// <summary>The child controls of a control.</summary>
        public class ControlCollection : Collection<Control>
        {
            public ControlCollection(Control owner)
            {
                Owner = owner;
            }

            public Control Owner { get; private set; }

            public virtual Control this[string key]
            {
                get
                {
                    int i = IndexOfKey(key);
                    return i < 0 ? null : this[i];
                }
            }

            public void AddRange(Control[] controls)
            {
                foreach (Control c in controls) Add(c);
            }

            public int IndexOfKey(string key)
            {
                for (int i = 0; i < Count; i++)
                    if (string.Equals(this[i].Name, key, StringComparison.OrdinalIgnoreCase)) return i;
                return -1;
            }

            public bool ContainsKey(string key) { return IndexOfKey(key) >= 0; }

            public void RemoveByKey(string key)
            {
                int i = IndexOfKey(key);
                if (i >= 0) RemoveAt(i);
            }

            public void SetChildIndex(Control child, int newIndex)
            {
                int i = IndexOf(child);
                if (i < 0) return;
                Items.RemoveAt(i);
                Items.Insert(Math.Max(0, Math.Min(newIndex, Items.Count)), child);
            }

            protected override void InsertItem(int index, Control item)
            {
                if (item == null || item._parent == Owner) return;
                if (item._parent != null) item._parent.Controls.Remove(item);
                base.InsertItem(index, item);
                item._parent = Owner;
                Owner.OnControlAdded(new ControlEventArgs(item));
                if (Owner.IsLoaded) item.RaiseLoad();
            }

            protected override void SetItem(int index, Control item)
            {
                RemoveAt(index);
                Insert(index, item);
            }

            protected override void RemoveItem(int index)
            {
                Control c = this[index];
                base.RemoveItem(index);
                c._parent = null;
                Owner.OnControlRemoved(new ControlEventArgs(c));
            }

            protected override void ClearItems()
            {
                Control[] all = this.ToArray();
                base.ClearItems();
                foreach (Control c in all)
                {
                    c._parent = null;
                    Owner.OnControlRemoved(new ControlEventArgs(c));
                }
            }
        }
    }

    public class ScrollableControl : Control
    {
        private DockPaddingEdges _dockPadding;

        public bool AutoScroll { get; set; }

        public DockPaddingEdges DockPadding
        {
            get { return _dockPadding ?? (_dockPadding = new DockPaddingEdges(this)); }
        }

        /// <summary>Dock padding, stored in the control's Padding.</summary>
        public class DockPaddingEdges
        {
            private readonly Control _owner;

            internal DockPaddingEdges(Control owner) { _owner = owner; }

            public int All { get { return _owner.Padding.All; } set { _owner.Padding = new Padding(value); } }
            public int Left { get { return _owner.Padding.Left; } set { var p = _owner.Padding; p.Left = value; _owner.Padding = p; } }
            public int Top { get { return _owner.Padding.Top; } set { var p = _owner.Padding; p.Top = value; _owner.Padding = p; } }
            public int Right { get { return _owner.Padding.Right; } set { var p = _owner.Padding; p.Right = value; _owner.Padding = p; } }
            public int Bottom { get { return _owner.Padding.Bottom; } set { var p = _owner.Padding; p.Bottom = value; _owner.Padding = p; } }
        }
    }

    public class ContainerControl : ScrollableControl
    {
    }

    public class UserControl : ContainerControl
    {
        private bool _loaded;

        public event EventHandler Load;

        protected virtual void OnLoad(EventArgs e) { if (Load != null) Load(this, e); }

        internal override void RaiseLoad()
        {
            if (!_loaded)
            {
                _loaded = true;
                OnLoad(EventArgs.Empty);
            }
            base.RaiseLoad();
        }
    }

    public class Panel : ScrollableControl
    {
        public AutoSizeMode AutoSizeMode { get; set; }
    }

    public class FlowLayoutPanel : Panel
    {
        public FlowLayoutPanel() { WrapContents = true; }

        public FlowDirection FlowDirection { get; set; }
        public bool WrapContents { get; set; }
    }

    public class GroupBox : Control
    {
        public FlatStyle FlatStyle { get; set; }
    }

    public class HeaderedPanel : Panel
    {
        public object Header { get; set; }
    }

    public class HtmlBox : Control
    {
        public string Html { get; set; }
        public string ContentType { get; set; }
        public bool IsWindowless { get; set; }
        public string Url { get; set; }
    }

    public class Label : Control
    {
        public Label() { UseMnemonic = true; }

        public ContentAlignment TextAlign { get; set; }
        public bool UseMnemonic { get; set; }
        public ResourceHandle Image { get; set; }
    }

    public class LinkLabel : Label
    {
        public Color LinkColor { get; set; }
        public Color ActiveLinkColor { get; set; }
        public Color VisitedLinkColor { get; set; }
        public LinkBehavior LinkBehavior { get; set; }

        public event LinkLabelLinkClickedEventHandler LinkClicked;

        protected virtual void OnLinkClicked(LinkLabelLinkClickedEventArgs e) { if (LinkClicked != null) LinkClicked(this, e); }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            OnLinkClicked(new LinkLabelLinkClickedEventArgs());
        }
    }

    public class PictureBox : Control, ISupportInitialize
    {
        public ResourceHandle Image { get; set; }
        public PictureBoxSizeMode SizeMode { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class Splitter : Control
    {
    }

    public class Button : Control
    {
        public ContentAlignment ImageAlign { get; set; }
        public ContentAlignment TextAlign { get; set; }
        public FlatStyle FlatStyle { get; set; }
        public ResourceHandle Image { get; set; }
        public DialogResult DialogResult { get; set; }

        protected override void OnClick(EventArgs e)
        {
            Form f = FindForm();
            if (f != null && DialogResult != DialogResult.None) f.DialogResult = DialogResult;
            base.OnClick(e);
        }
    }

    public class TextBox : Control
    {
        public bool Multiline { get; set; }
        public char PasswordChar { get; set; }
        public bool ReadOnly { get; set; }
        public ScrollBars ScrollBars { get; set; }

        /// <summary>Raised when the user presses Enter in the box (VWG).</summary>
        public event KeyEventHandler EnterKeyDown;

        protected virtual void OnEnterKeyDown(KeyEventArgs e) { if (EnterKeyDown != null) EnterKeyDown(this, e); }

        /// <summary>Host hook: the user presses Enter in the box.</summary>
        public void PerformEnterKeyDown()
        {
            OnEnterKeyDown(new KeyEventArgs());
        }

        public void Clear() { Text = string.Empty; }
    }

    public class CheckBox : Control
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e) { if (CheckedChanged != null) CheckedChanged(this, e); }

        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            base.OnClick(e);
        }
    }

    public class RadioButton : Control
    {
        private bool _checked;

        /// <summary>Checking a radio button unchecks its siblings.</summary>
        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value) return;
                _checked = value;
                if (value && Parent != null)
                    foreach (RadioButton r in Parent.Controls.OfType<RadioButton>().ToArray())
                        if (r != this) r.Checked = false;
                OnCheckedChanged(EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        protected virtual void OnCheckedChanged(EventArgs e) { if (CheckedChanged != null) CheckedChanged(this, e); }

        protected override void OnClick(EventArgs e)
        {
            Checked = true;
            base.OnClick(e);
        }
    }
}
