// Stand-in for Visual WebGui (Gizmox.WebGUI.Forms): the per-session context (VWGContext.Current, Control.Context).
//
// Hooks for the host (stubs/WebGuiHost) that stands in for the VWG server and the browser:
//  - Context.Current (get/set): the session the host is working on; `new Context(userAgent, page, query)` starts
//    one (System.Web HttpContext with that user agent, request cookies from Context.Cookies, query string and a
//    session that Abandon works on; IsAbandoned tells). Setting Current also sets HttpContext.Current and the
//    thread's UI culture. Session.IsLoggedOn says whether to show the logon form or the main form.
//  - ctx.OpenForms (shown, not yet closed, in opening order), ctx.Find(name) (a Control or ToolBarButton by Name, an unnamed control by Text,
//    newest form first), ctx.FindTimers() (timers by field name, else "<control>.RegisteredTimers[i]"),
//    ctx.MessageBoxes (pending MessageBoxWindow: Message/Text/Buttons; Answer(DialogResult) runs the callback),
//    ctx.OpenedLinks (Link.Open calls), ctx.RedirectUrl, ctx.Terminated; ctx.RequestGateway(url) asks a gateway URL
//    that was opened (GatewayReference) of its component and returns the response (Body, FileName).
//  - User events: Control.PerformClick/PerformDoubleClick, setting Text/Checked/SelectedIndex/SelectedItem (the
//    setters raise the change events), TextBox.PerformEnterKeyDown, DataGridView.PerformCellClick/
//    PerformCellDoubleClick/PerformColumnHeaderClick, TreeView.PerformNodeClick/PerformNodeDoubleClick,
//    TreeNode.Expand, ListView.PerformItemActivate, ToolBar.PerformButtonClick, FileDialog.Upload(FileHandle),
//    Timer.PerformTick, Application.OnThreadException(ex) for an exception that escaped a user event.
//  - Reading the screen: Control.Text/Visible/Enabled, CheckBox.Checked, ComboBox.Items/GetItemText,
//    DataGridView.Columns/Rows[i].Cells[j].FormattedValue, TreeView.Nodes, TabsControl.TabPages/SelectedItem,
//    ResourceHandle.Name; ResourceHandle.ResourcesPath says where images are looked for.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using System.Web.SessionState;
using Gizmox.WebGUI.Common.Interfaces;

namespace Gizmox.WebGUI.Forms
{
    public static class VWGContext
    {
        public static IContext Current { get { return Context.Current; } }
    }

    /// <summary>The session bag and logon state.</summary>
    public class SessionHandle
    {
        private readonly Dictionary<string, object> _items = new Dictionary<string, object>();

        public bool IsLoggedOn { get; set; }

        public object this[string name]
        {
            get
            {
                object value;
                return _items.TryGetValue(name, out value) ? value : null;
            }
            set { _items[name] = value; }
        }
    }

    public class Context : IContext
    {
        private static Context _current;
        private readonly string _page;
        private readonly string _query;
        private CultureInfo _culture = CultureInfo.CurrentUICulture;
        private HttpContext _httpContext;
        private HttpSessionStateContainer _session;

        public Context() : this("Mozilla/5.0 (X11; Linux x86_64) WebGuiHost", "Main.wgx", "vwginstance=1") { }

        public Context(string userAgent, string page, string query)
        {
            UserAgent = userAgent;
            _page = page;
            _query = query ?? string.Empty;
            Session = new SessionHandle();
            Arguments = HttpUtility.ParseQueryString(_query);
            Cookies = new Dictionary<string, string>();
            CurrentTheme = "Default";
            OpenForms = new List<Form>();
            MessageBoxes = new List<MessageBoxWindow>();
            OpenedLinks = new List<KeyValuePair<string, LinkParameters>>();
            Gateways = new List<IGatewayComponent>();
        }

        /// <summary>The session being served (a default one is made on first use).</summary>
        public static Context Current
        {
            get
            {
                if (_current == null) Current = new Context();
                return _current;
            }
            set
            {
                _current = value;
                if (value == null) return;
                HttpContext.Current = value.HttpContext;
                Thread.CurrentThread.CurrentUICulture = value._culture;
            }
        }

        #region IContext

        public CultureInfo CurrentUICulture
        {
            get { return _culture; }
            set
            {
                _culture = value;
                if (_current == this) Thread.CurrentThread.CurrentUICulture = value;
            }
        }

        public SessionHandle Session { get; private set; }

        public object this[string name]
        {
            get { return Session[name]; }
            set { Session[name] = value; }
        }

        public NameValueCollection Arguments { get; private set; }

        public string CurrentTheme { get; set; }

        public HttpContext HttpContext
        {
            get { return _httpContext ?? (_httpContext = CreateHttpContext()); }
        }

        public HttpContext HostContext { get { return HttpContext; } }

        public string Referrer { get; set; }

        /// <summary>The first open form of the session (the logon or main form).</summary>
        public IForm ActiveForm { get { return OpenForms.FirstOrDefault(); } }

        public void Redirect(string url) { RedirectUrl = url; }

        public void Terminate(bool force) { Terminated = true; }

        #endregion

        #region Host side

        public string UserAgent { get; set; }

        /// <summary>Cookies the browser sends (read when the HttpContext is first made).</summary>
        public Dictionary<string, string> Cookies { get; private set; }

        public List<Form> OpenForms { get; private set; }

        public List<MessageBoxWindow> MessageBoxes { get; private set; }

        public List<KeyValuePair<string, LinkParameters>> OpenedLinks { get; private set; }

        /// <summary>The components a GatewayReference was made for, by number.</summary>
        public List<IGatewayComponent> Gateways { get; private set; }

        /// <summary>The browser's request to a gateway URL of this session, answered by its component; null for another URL.</summary>
        public GatewayResponse RequestGateway(string url)
        {
            Match match = Regex.Match(url, @"^Gateways/(\d+)/(\w+)\.wgx$");
            if (!match.Success) return null;
            var response = new GatewayResponse(url);
            HttpContext page = _httpContext;
            _httpContext = new HttpContext(response);
            try
            {
                Gateways[int.Parse(match.Groups[1].Value)].ProcessRequest(this, match.Groups[2].Value);
                _httpContext.Response.Flush();
            }
            finally
            {
                _httpContext = page;
            }
            return response;
        }

        public string RedirectUrl { get; private set; }

        public bool Terminated { get; private set; }

        public bool IsAbandoned { get { return _session != null && _session.IsAbandoned; } }

        /// <summary>A control (or toolbar button) with this Name on the open forms, newest form first.</summary>
        public object Find(string name)
        {
            for (int i = OpenForms.Count - 1; i >= 0; i--)
            {
                object found = Find(OpenForms[i], name);
                if (found != null) return found;
            }
            return null;
        }

        private static object Find(Control control, string name)
        {
            if (string.Equals(string.IsNullOrEmpty(control.Name) ? control.Text : control.Name, name, StringComparison.OrdinalIgnoreCase)) return control;
            var bar = control as ToolBar;
            if (bar != null)
                foreach (ToolBarButton b in bar.Buttons)
                    if (string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase)) return b;
            foreach (Control c in control.Controls)
            {
                object found = Find(c, name);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>The timers held in fields of the open forms' controls (by field name) or registered with them.</summary>
        public IEnumerable<KeyValuePair<string, Timer>> FindTimers()
        {
            var seen = new HashSet<Timer>();
            foreach (Form f in OpenForms.ToArray())
                foreach (var t in FindTimers(f, seen))
                    yield return t;
        }

        private static IEnumerable<KeyValuePair<string, Timer>> FindTimers(Control control, HashSet<Timer> seen)
        {
            for (Type type = control.GetType(); type != null && type != typeof(Control); type = type.BaseType)
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var timer = typeof(Timer).IsAssignableFrom(field.FieldType) ? (Timer)field.GetValue(control) : null;
                    if (timer != null && seen.Add(timer)) yield return new KeyValuePair<string, Timer>(field.Name, timer);
                }
            Timer[] registered = control.RegisteredTimers ?? new Timer[0];
            for (int i = 0; i < registered.Length; i++)
                if (registered[i] != null && seen.Add(registered[i]))
                    yield return new KeyValuePair<string, Timer>(control.Name + ".RegisteredTimers[" + i + "]", registered[i]);
            foreach (Control c in control.Controls.ToArray())
                foreach (var t in FindTimers(c, seen))
                    yield return t;
        }

        #endregion

        #region System.Web

        private HttpContext CreateHttpContext()
        {
            AppDomain domain = AppDomain.CurrentDomain;
            if (domain.GetData(".appPath") == null)
            {
                domain.SetData(".appPath", domain.BaseDirectory);
                domain.SetData(".appVPath", "/");
                domain.SetData(".hostingVirtualPath", "/");
                domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
                domain.SetData(".appDomain", "*");
            }
            string cookies = string.Join("; ", Cookies.Select(c => c.Key + "=" + c.Value));
            var context = new HttpContext(new WorkerRequest(_page, _query, UserAgent, cookies));
            _session = new HttpSessionStateContainer(Guid.NewGuid().ToString("N"), new SessionStateItemCollection(),
                new HttpStaticObjectsCollection(), 20, true, HttpCookieMode.UseCookies, SessionStateMode.InProc, false);
            SessionStateUtility.AddHttpSessionStateToContext(context, _session);
            return context;
        }

        /// <summary>The browser's request as System.Web sees it.</summary>
        private class WorkerRequest : SimpleWorkerRequest
        {
            private readonly string _userAgent;
            private readonly string _cookies;

            public WorkerRequest(string page, string query, string userAgent, string cookies)
                : base(page, query, TextWriter.Null)
            {
                _userAgent = userAgent;
                _cookies = cookies;
            }

            public override string GetKnownRequestHeader(int index)
            {
                if (index == HeaderUserAgent) return _userAgent;
                if (index == HeaderCookie) return _cookies;
                return base.GetKnownRequestHeader(index);
            }

            public override string GetServerName() { return "localhost"; }
        }

        /// <summary>The answer to a gateway request as the browser gets it.</summary>
        public class GatewayResponse : SimpleWorkerRequest
        {
            private readonly MemoryStream _body = new MemoryStream();
            private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            public GatewayResponse(string url) : base(url, string.Empty, TextWriter.Null) { }

            public byte[] Body { get { return _body.ToArray(); } }

            /// <summary>The file name of the Content-Disposition header (filename*=UTF-8''...), or null.</summary>
            public string FileName
            {
                get
                {
                    string disposition;
                    Match match = Regex.Match(_headers.TryGetValue("Content-Disposition", out disposition) ? disposition : string.Empty, "filename\\*=UTF-8''(.*)$");
                    return match.Success ? Uri.UnescapeDataString(match.Groups[1].Value) : null;
                }
            }

            public override void SendResponseFromMemory(byte[] data, int length) { _body.Write(data, 0, length); }

            public override void SendResponseFromFile(string filename, long offset, long length)
            {
                using (FileStream file = File.OpenRead(filename))
                {
                    file.Position = offset;
                    file.CopyTo(_body);
                }
            }

            public override void SendKnownResponseHeader(int index, string value) { _headers[GetKnownResponseHeaderName(index)] = value; }

            public override void SendUnknownResponseHeader(string name, string value) { _headers[name] = value; }
        }

        #endregion
    }
}
