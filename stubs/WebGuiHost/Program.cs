// Stand-in for the Visual WebGui server and the browser: starts ELVATEC.Web and drives its forms from standard input.
// Server part: the System.Web AppDomain data, the application's Web.config (this exe's config file), Global.asax's
// Application_Start, one session (Gizmox Context) showing the logon form until Session.IsLoggedOn, then the main form.
// Browser part: one command a line (README "Start"); after each, the visible screen as text.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web;
using System.Xml.Linq;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace WebGuiHost
{
    internal static class Program
    {
        private static Type _mainType, _logonType;
        private static string _theme;
        private static Context _ctx;
        private static Form _form;
        private static int _links;
        private static readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();
        private static readonly string BaseDir = AppDomain.CurrentDomain.BaseDirectory;
        private static readonly string Downloads = Path.Combine(BaseDir, "downloads");

        private static int Main(string[] args)
        {
            if (Type.GetType("Mono.Runtime") != null && Environment.GetEnvironmentVariable("MONO_IOMAP") == null)
                Console.Error.WriteLine("warning: MONO_IOMAP is not set; the application's Windows paths need MONO_IOMAP=all");
            AppDomain domain = AppDomain.CurrentDomain;
            domain.SetData(".appPath", BaseDir);
            domain.SetData(".appVPath", "/");
            domain.SetData(".hostingVirtualPath", "/");
            domain.SetData(".hostingInstallDir", Path.GetDirectoryName(typeof(object).Assembly.Location));
            domain.SetData(".appDomain", "*");

            // Web.config: the application, the logon form and the theme (the WebGUI section).
            XElement webGui = XDocument.Load(domain.SetupInformation.ConfigurationFile).Root.Element("WebGUI");
            _mainType = Type.GetType(webGui.Element("Applications").Element("Application").Attribute("Type").Value, true);
            _logonType = Type.GetType(webGui.Element("Authentication").Attribute("Type").Value, true);
            _theme = webGui.Element("Themes").Attribute("Selected").Value;

            // Global.asax: the HttpApplication whose Application_Start runs once.
            string asax = Path.Combine(BaseDir, "Global.asax");
            string global = File.Exists(asax) ? Regex.Match(File.ReadAllText(asax), "Inherits=\"([^\"]+)\"").Groups[1].Value : "ELVATEC.Web.Global";
            Type globalType = _mainType.Assembly.GetType(global, true);
            object application = Activator.CreateInstance(globalType);
            globalType.GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(application, new object[] { application, EventArgs.Empty });

            NewSession();
            Print();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                Console.WriteLine("> " + line);
                if (line == "quit") break;
                try
                {
                    Run(line);
                }
                catch (TargetInvocationException e)
                {
                    Application.OnThreadException(e.InnerException);
                }
                catch (HostError e)
                {
                    Console.WriteLine("! " + e.Message);
                }
                catch (Exception e)
                {
                    Application.OnThreadException(e);
                }
                Sync();
                Print();
            }
            return 0;
        }

        #region Session

        /// <summary>A browser (re)opens the application: a new session with the browser's cookies.</summary>
        private static void NewSession()
        {
            if (_ctx != null)
                foreach (Form f in _ctx.OpenForms.ToArray().Reverse()) Guard(f.Close);
            _ctx = new Context();
            foreach (var c in Cookies) _ctx.Cookies[c.Key] = c.Value;
            _ctx.CurrentTheme = _theme;
            Context.Current = _ctx;
            _form = null;
            _links = 0;
            Sync();
        }

        /// <summary>Logon form while the session is not logged on, the application's main form once it is.</summary>
        private static void Sync()
        {
            KeepCookies();
            if (_ctx.Terminated || _ctx.IsAbandoned || _ctx.RedirectUrl != null)
            {
                if (_ctx.RedirectUrl != null) Console.WriteLine("(redirected to " + _ctx.RedirectUrl + "; the browser opens the application again)");
                NewSession();
                return;
            }
            Type wanted = _ctx.Session.IsLoggedOn ? _mainType : _logonType;
            if (_form != null && _form.IsOpen && _form.GetType() == wanted) return;
            if (_form != null && _form.IsOpen) Guard(_form.Close);
            Guard(() =>
            {
                _form = (Form)Activator.CreateInstance(wanted);
                _form.Show();
            });
        }

        private static void KeepCookies()
        {
            HttpCookieCollection response = _ctx.HttpContext.Response.Cookies;
            foreach (string name in response.AllKeys) Cookies[name] = response[name].Value;
        }

        private static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (TargetInvocationException e)
            {
                Application.OnThreadException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Application.OnThreadException(e);
            }
        }

        #endregion

        #region Commands

        private class HostError : Exception
        {
            public HostError(string message) : base(message) { }
        }

        private static void Run(string line)
        {
            string[] w = line.Split(new[] { ' ' }, 2);
            string verb = w[0].ToLowerInvariant();
            string rest = w.Length > 1 ? w[1].Trim() : string.Empty;
            string[] a = rest.Split(new[] { ' ' }, 2);
            string name = a[0], arg = a.Length > 1 ? a[1] : string.Empty;
            switch (verb)
            {
                case "show": return;
                case "type": Find<Control>(name).Text = arg; return;
                case "enter": Find<TextBox>(name).PerformEnterKeyDown(); return;
                case "click":
                    object target = FindAny(name);
                    var button = target as ToolBarButton;
                    if (button != null) button.Parent.PerformButtonClick(button);
                    else ((Control)target).PerformClick();
                    return;
                case "dclick": Find<Control>(name).PerformDoubleClick(); return;
                case "check":
                    Control box = Find<Control>(name);
                    if (box is CheckBox) ((CheckBox)box).Checked = !((CheckBox)box).Checked;
                    else if (box is RadioButton) ((RadioButton)box).Checked = true;
                    else throw new HostError(name + " is not a check box");
                    return;
                case "select": Select(Find<Control>(name), arg); return;
                case "cell":
                case "dcell":
                    var grid = Find<DataGridView>(name);
                    string[] rc = arg.Split(new[] { ' ' }, 2);
                    int row = int.Parse(rc[0]), col = Column(grid, rc.Length > 1 ? rc[1] : "0");
                    // A control shown in the cell (its VWG panel) is what the click lands on.
                    Control inCell = grid.Rows[row].Cells[col].Panel.Controls.Cast<Control>().FirstOrDefault(c => c.Visible);
                    if (verb == "cell" && inCell != null) inCell.PerformClick();
                    else if (verb == "cell") grid.PerformCellClick(row, col); else grid.PerformCellDoubleClick(row, col);
                    return;
                case "sort":
                    var sortGrid = Find<DataGridView>(name);
                    sortGrid.PerformColumnHeaderClick(Column(sortGrid, arg));
                    return;
                case "node":
                case "dnode":
                    // The tree itself, or the trees inside the control (a menu of trees), shown ones first.
                    List<TreeNode> nodes = Trees(Find<Control>(name)).OrderBy(t => !Shown(t)).SelectMany(t => Nodes(t.Nodes)).ToList();
                    TreeNode node = nodes.FirstOrDefault(n => Same(n.Text, arg))
                        ?? nodes.FirstOrDefault(n => n.Text.StartsWith(arg, StringComparison.OrdinalIgnoreCase))
                        ?? throw new HostError("no node " + arg + " in " + name);
                    if (verb == "node") node.TreeView.PerformNodeClick(node); else node.TreeView.PerformNodeDoubleClick(node);
                    return;
                case "answer":
                    MessageBoxWindow msg = _ctx.MessageBoxes.LastOrDefault() ?? throw new HostError("no message box");
                    msg.Answer((DialogResult)Enum.Parse(typeof(DialogResult), rest, true));
                    return;
                case "tick":
                    Timer timer = _ctx.FindTimers().Where(t => Same(t.Key, rest)).Select(t => t.Value).FirstOrDefault()
                        ?? throw new HostError("no timer " + rest);
                    // Timers tick only through the tick command here and never by their Interval,
                    // unlike Visual WebGui, where an enabled timer is raised each time its
                    // interval elapses; a disabled timer gives a note instead of an error.
                    if (!timer.PerformTick()) Console.WriteLine("(timer " + rest + " is not enabled)");
                    return;
                case "upload":
                    FileDialog dialog = _ctx.OpenForms.OfType<FileDialog>().LastOrDefault() ?? throw new HostError("no file dialog open");
                    string upload = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                    // The file named by its local path is copied to a new temporary name and given
                    // to the dialog at once, with no upload over HTTP as a browser makes. The
                    // dialog's FileName is the copy, and OriginalFileName is the file's own name.
                    File.Copy(rest, upload);
                    dialog.Upload(new FileHandle(upload, Path.GetFileName(rest)));
                    return;
                default: throw new HostError("unknown command " + verb + " (see README)");
            }
        }

        private static object FindAny(string name)
        {
            return _ctx.Find(name) ?? throw new HostError("no control " + name);
        }

        private static T Find<T>(string name) where T : class
        {
            return FindAny(name) as T ?? throw new HostError(name + " is not a " + typeof(T).Name);
        }

        private static bool Same(string a, string b)
        {
            return string.Equals((a ?? string.Empty).Trim(), (b ?? string.Empty).Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static int Column(DataGridView grid, string col)
        {
            int index;
            if (int.TryParse(col, out index)) return index;
            DataGridViewColumn c = grid.Columns.FirstOrDefault(x => Same(x.Name, col) || Same(x.HeaderText, col) || Same(x.DataPropertyName, col));
            return c != null ? c.Index : throw new HostError("no column " + col);
        }

        private static void Select(Control control, string item)
        {
            int index;
            var combo = control as ComboBox;
            if (combo != null)
            {
                index = combo.Items.Cast<object>().ToList().FindIndex(i => Same(combo.GetItemText(i), item));
                combo.SelectedIndex = index >= 0 ? index : int.Parse(item);
                return;
            }
            var list = control as ListView;
            if (list != null)
            {
                index = list.Items.Cast<ListViewItem>().ToList().FindIndex(i => Same(i.Text, item));
                list.SelectedIndex = index >= 0 ? index : int.Parse(item);
                return;
            }
            PropertyInfo pages = control.GetType().GetProperty("TabPages");
            if (pages == null) throw new HostError(control.Name + " has no items");
            List<Control> tabs = ((System.Collections.IEnumerable)pages.GetValue(control)).Cast<Control>().ToList();
            index = tabs.FindIndex(t => Same(t.Text, item) || Same(t.Name, item));
            control.GetType().GetProperty("SelectedIndex").SetValue(control, index >= 0 ? index : int.Parse(item));
            control.PerformClick();
        }

        private static IEnumerable<TreeView> Trees(Control control)
        {
            if (control is TreeView) yield return (TreeView)control;
            foreach (Control c in control.Controls.ToArray())
                foreach (TreeView t in Trees(c)) yield return t;
        }

        private static bool Shown(Control control)
        {
            for (; control != null; control = control.Parent)
                if (!control.Visible) return false;
            return true;
        }

        private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode n in nodes)
            {
                yield return n;
                foreach (TreeNode c in Nodes(n.Nodes)) yield return c;
            }
        }

        #endregion

        #region Screen

        private static void Print()
        {
            Console.WriteLine("=== session: " + (_ctx.Session.IsLoggedOn ? "logged on" : "not logged on") + ", culture " +
                _ctx.CurrentUICulture.Name + ", theme " + _ctx.CurrentTheme);
            foreach (Form f in _ctx.OpenForms.ToArray())
            {
                if (f is MessageBoxWindow) continue;
                Console.WriteLine("--- form " + f.Name + " (" + f.GetType().FullName + ") \"" + f.Text + "\"" + (f.Modal ? " dialog" : string.Empty));
                foreach (Control c in f.Controls.ToArray()) Print(c, "  ");
            }
            foreach (MessageBoxWindow m in _ctx.MessageBoxes)
                Console.WriteLine("--- message box \"" + m.Text + "\" [" + m.Buttons + "]: " + m.Message.Replace("\n", "\n    "));
            // Each link opened since the last screen is handled once, because _links counts the
            // links already seen. A gateway URL is requested and its answer saved, and any other
            // URL is only printed where a browser would open it.
            for (; _links < _ctx.OpenedLinks.Count; _links++) Download(_ctx.OpenedLinks[_links].Key);
            Console.WriteLine("===");
        }

        private static void Download(string url)
        {
            Context.GatewayResponse response = _ctx.RequestGateway(url);
            if (response == null)
            {
                Console.WriteLine("--- link opened: " + url);
                return;
            }
            Directory.CreateDirectory(Downloads);
            // The body is saved under the Content-Disposition file name whether the header says
            // attachment or inline, unlike a browser, which shows inline content instead of saving
            // it; Path.GetFileName keeps the saved file inside the downloads folder.
            string saved = Path.Combine(Downloads, Path.GetFileName(response.FileName));
            File.WriteAllBytes(saved, response.Body);
            Console.WriteLine("--- download saved: " + saved);
        }

        private static void Print(Control c, string indent, string mark = "")
        {
            if (!c.Visible) return;
            string type = c.GetType().Name;
            string line = null;
            if (c is TextBox) line = ((TextBox)c).PasswordChar != '\0' ? new string('*', c.Text.Length) : Quote(c.Text);
            else if (c is CheckBox) line = (((CheckBox)c).Checked ? "[x] " : "[ ] ") + Quote(c.Text);
            else if (c is RadioButton) line = (((RadioButton)c).Checked ? "(o) " : "( ) ") + Quote(c.Text);
            else if (c is ComboBox)
            {
                var combo = (ComboBox)c;
                line = Quote(combo.Text) + " of {" + string.Join(" | ", combo.Items.Cast<object>().Select(combo.GetItemText)) + "}";
            }
            else if (c is HtmlBox) line = Quote(Regex.Replace(((HtmlBox)c).Html ?? string.Empty, "<[^>]*>", string.Empty));
            else if (c is PictureBox) line = ((PictureBox)c).Image == null ? null : "[" + ((PictureBox)c).Image.Name + "]";
            else if (!string.IsNullOrEmpty(c.Text) && !(c is TreeView)) line = Quote(c.Text);
            else if (!(c is ScrollableControl || c is Splitter) || c.GetType().Assembly != typeof(Control).Assembly) line = string.Empty;
            if (line != null || mark.Length > 0)
            {
                Console.WriteLine(indent + c.Name + " " + type + (c.Enabled ? string.Empty : " (disabled)") + " " + line + mark);
                indent += "  ";
            }
            if (c is DataGridView) PrintGrid((DataGridView)c, indent);
            else if (c is TreeView) PrintNodes(((TreeView)c).Nodes, indent, ((TreeView)c).SelectedNode);
            else if (c is ListView)
                foreach (ListViewItem i in ((ListView)c).Items)
                    Console.WriteLine(indent + (i.Selected ? "> " : "  ") + string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
            else if (c is ToolBar)
                foreach (ToolBarButton b in ((ToolBar)c).Buttons)
                    if (b.Visible) Console.WriteLine(indent + "button " + b.Name + " " + Quote(b.Text) + (b.Enabled ? string.Empty : " (disabled)"));
            PropertyInfo selected = c.GetType().GetProperty("TabPages") != null ? c.GetType().GetProperty("SelectedItem") : null;
            foreach (Control child in c.Controls.ToArray())
            {
                if (selected == null) Print(child, indent);
                else if (child == selected.GetValue(c)) Print(child, indent, " (selected tab)");
                else Console.WriteLine(indent + child.Name + " " + child.GetType().Name + " " + Quote(child.Text) + " (tab)");
            }
        }

        private static void PrintGrid(DataGridView grid, string indent)
        {
            List<DataGridViewColumn> cols = grid.Columns.Where(x => x.Visible).ToList();
            Console.WriteLine(indent + "| " + string.Join(" | ", cols.Select(x => x.HeaderText ?? x.Name)));
            for (int r = 0; r < grid.Rows.Count; r++)
            {
                DataGridViewRow row = grid.Rows[r];
                if (!row.Visible) continue;
                Console.WriteLine(indent + r + (row.Selected ? "*" : string.Empty) + " | " +
                    string.Join(" | ", cols.Select(x => PanelText(row.Cells[x.Index]) ?? Convert.ToString(row.Cells[x.Index].FormattedValue))));
            }
        }

        /// <summary>The text of the first visible control shown in the cell's panel (which covers the cell), if any.</summary>
        private static string PanelText(DataGridViewCell cell)
        {
            Control shown = cell.Panel.Controls.Cast<Control>().FirstOrDefault(c => c.Visible && !string.IsNullOrEmpty(c.Text));
            return shown == null ? null : shown.Text;
        }

        private static void PrintNodes(TreeNodeCollection nodes, string indent, TreeNode selected)
        {
            foreach (TreeNode n in nodes)
            {
                Console.WriteLine(indent + (n == selected ? "> " : "  ") + (n.HasNodes ? (n.IsExpanded ? "- " : "+ ") : string.Empty) + n.Text);
                PrintNodes(n.Nodes, indent + "    ", selected);
            }
        }

        private static string Quote(string text)
        {
            return "\"" + (text ?? string.Empty).Replace("\r", string.Empty).Replace("\n", "\\n") + "\"";
        }

        #endregion
    }
}
