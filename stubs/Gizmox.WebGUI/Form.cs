// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): forms and dialogs (Form, LogonForm, MessageBox, OpenFileDialog),
// Application, server Timer, Link, ClientStorage and the Vista theme. Forms never block: Show/ShowDialog open the
// form in the current session's Context and raise Load once; Close raises Closing/FormClosing, Closed, FormClosed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Common.Resources;

namespace Gizmox.WebGUI.Forms
{
    public class Form : ContainerControl, IForm
    {
        private Context _context;

        public Form()
        {
            Visible = false;
        }

        public delegate void FormClosedEventHandler(object sender, FormClosedEventArgs e);

        public event EventHandler Load;
        public event CancelEventHandler Closing;
        public event EventHandler Closed;
        public event FormClosedEventHandler FormClosed;

        protected virtual void OnLoad(EventArgs e) { if (Load != null) Load(this, e); }
        protected virtual void OnClosing(CancelEventArgs e) { if (Closing != null) Closing(this, e); }
        protected virtual void OnClosed(EventArgs e) { if (Closed != null) Closed(this, e); }
        protected virtual void OnFormClosed(FormClosedEventArgs e) { if (FormClosed != null) FormClosed(this, e); }

        public DialogResult DialogResult { get; set; }

        /// <summary>True while the form was opened by ShowDialog.</summary>
        public bool Modal { get; private set; }

        /// <summary>True between Show/ShowDialog and Close.</summary>
        public bool IsOpen { get; private set; }

        internal bool Loaded { get; private set; }


        /// <summary>The other forms open in the form's session (VWG).</summary>
        public IEnumerable Forms
        {
            get
            {
                Context ctx = _context ?? Gizmox.WebGUI.Forms.Context.Current;
                return ctx.OpenForms.Where(f => f != this).ToArray();
            }
        }

        public void Show()
        {
            Open(false);
        }

        public DialogResult ShowDialog()
        {
            Open(true);
            return DialogResult.None;
        }

        private void Open(bool modal)
        {
            if (IsOpen) return;
            Modal = modal;
            DialogResult = DialogResult.None;
            IsOpen = true;
            _context = Gizmox.WebGUI.Forms.Context.Current;
            _context.OpenForms.Add(this);
            Visible = true;
            RaiseLoad();
        }

        internal override void RaiseLoad()
        {
            if (!Loaded)
            {
                Loaded = true;
                OnLoad(EventArgs.Empty);
            }
            base.RaiseLoad();
        }

        public void Close()
        {
            if (!IsOpen) return;
            var closing = new CancelEventArgs();
            OnClosing(closing);
            if (closing.Cancel) return;
            IsOpen = false;
            Visible = false;
            _context.OpenForms.Remove(this);
            OnClosed(EventArgs.Empty);
            OnFormClosed(new FormClosedEventArgs());
        }
    }

    /// <summary>A message box waiting for the user's answer; the host lists them in Context.MessageBoxes.</summary>
    public class MessageBoxWindow : Form
    {
        private readonly EventHandler _callback;
        private readonly Context _owner;

        internal MessageBoxWindow(Context owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, EventHandler callback)
        {
            _owner = owner;
            Message = text ?? string.Empty;
            Text = caption ?? string.Empty;
            Buttons = buttons;
            Icon = icon;
            _callback = callback;
        }

        public string Message { get; private set; }
        public MessageBoxButtons Buttons { get; private set; }
        public MessageBoxIcon Icon { get; private set; }

        /// <summary>Host hook: the user answers; the box goes away and the callback gets this form with DialogResult set.</summary>
        public void Answer(DialogResult result)
        {
            DialogResult = result;
            _owner.MessageBoxes.Remove(this);
            if (_callback != null) _callback(this, EventArgs.Empty);
        }
    }

    public static class MessageBox
    {
        public static DialogResult Show(string text)
        {
            return Show(text, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None, null);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None, null);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return Show(text, caption, buttons, icon, null);
        }

        /// <summary>Records the box in the session and returns at once; the callback runs when the host answers.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, EventHandler callback)
        {
            Context ctx = Context.Current;
            ctx.MessageBoxes.Add(new MessageBoxWindow(ctx, text, caption, buttons, icon, callback));
            return DialogResult.None;
        }
    }

    public static class Application
    {
        public static event ThreadExceptionEventHandler ThreadException;

        /// <summary>Host hook: an exception escaped a user event; handlers get it, or it shows as a message box.</summary>
        public static void OnThreadException(Exception exception)
        {
            ThreadExceptionEventHandler handler = ThreadException;
            if (handler != null)
                handler(null, new ThreadExceptionEventArgs(exception));
            else
                MessageBox.Show(exception.ToString(), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    /// <summary>A server timer: it ticks only when the host calls PerformTick.</summary>
    public class Timer : Component
    {
        public Timer() { Interval = 100; }

        public Timer(IContainer container) : this()
        {
            if (container != null) container.Add(this);
        }

        public int Interval { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }

        public event EventHandler Tick;

        protected virtual void OnTick(EventArgs e) { if (Tick != null) Tick(this, e); }

        public void Start() { Enabled = true; }

        public void Stop() { Enabled = false; }

        /// <summary>Host hook: the interval elapsed; raises Tick when the timer is enabled.</summary>
        public bool PerformTick()
        {
            if (!Enabled) return false;
            OnTick(EventArgs.Empty);
            return true;
        }
    }

    public class FileDialog : Form
    {
        public FileDialog()
        {
            Files = new List<FileHandle>();
        }

        /// <summary>The uploaded files (VWG).</summary>
        public List<FileHandle> Files { get; private set; }

        public string FileName { get { return Files.Count > 0 ? Files[0].FileName : string.Empty; } }
        public string Filter { get; set; }
        public string InitialDirectory { get; set; }
        public bool RestoreDirectory { get; set; }
        public bool SupportMultiDottedExtensions { get; set; }
        public string Theme { get; set; }

        public event CancelEventHandler FileOk;

        protected virtual void OnFileOk(CancelEventArgs e) { if (FileOk != null) FileOk(this, e); }

        /// <summary>Host hook: the user uploads files; raises FileOk and closes the dialog with OK.</summary>
        public void Upload(params FileHandle[] files)
        {
            Files.Clear();
            Files.AddRange(files);
            var e = new CancelEventArgs();
            OnFileOk(e);
            if (e.Cancel) return;
            DialogResult = DialogResult.OK;
            Close();
        }
    }

    public class OpenFileDialog : FileDialog
    {
        public bool Multiselect { get; set; }
        public bool ShowReadOnly { get; set; }
    }

    public class LinkParameters
    {
        public bool FullScreen { get; set; }
        public Point Location { get; set; }
        public bool Resizable { get; set; }
        public bool ScrollBars { get; set; }
        public bool ShowLocationBar { get; set; }
        public bool ShowMenuBar { get; set; }
        public bool ShowStatusBar { get; set; }
        public bool ShowTitleBar { get; set; }
        public bool ShowToolBar { get; set; }
        public Size Size { get; set; }
        public string Target { get; set; }
        public LinkWindowStyle WindowStyle { get; set; }
    }

    /// <summary>Opens a URL in the browser: recorded in Context.OpenedLinks for the host.</summary>
    public static class Link
    {
        public static void Open(string url)
        {
            Open(url, null);
        }

        public static void Open(string url, LinkParameters parameters)
        {
            Context.Current.OpenedLinks.Add(new KeyValuePair<string, LinkParameters>(url, parameters));
        }

        public static void Open(Gizmox.WebGUI.Common.Gateways.GatewayReference reference)
        {
            Open(reference.ToString(), null);
        }
    }

    public class ClientStorage : Component
    {
        public string Description { get; set; }
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
    }
}

namespace Gizmox.WebGUI.Forms.Authentication
{
    /// <summary>The logon form the application shows while the session is not logged on.</summary>
    public class LogonForm : Form
    {
    }
}

namespace Gizmox.WebGUI.Forms.Themes
{
    public class Vista
    {
    }
}
