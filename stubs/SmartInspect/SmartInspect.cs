// Stand-in for Gurock SmartInspect (namespace Gurock.SmartInspect): SiAuto.Si / SiAuto.Main, the Session log calls the
// code makes, Enabled, SetVariable and ConfigurationTimer. Each call writes one readable line to a text log:
//   2026-12-10 17:57:20.123 [Debug] Main: Query string: SELECT ...
// The log goes to SmartInspect.Writer when one is set (a test can hand it a StringWriter), else to the file named by
// the configuration file's "connections = file(filename=\"...\")" line. Nothing is written while Enabled is false.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Gurock.SmartInspect
{
    /// <summary>The default SmartInspect instance and its main session.</summary>
    public static class SiAuto
    {
        /// <summary>The default instance (application name "Auto").</summary>
        public static readonly SmartInspect Si = new SmartInspect("Auto");

        /// <summary>The default session.</summary>
        public static readonly Session Main = Si.AddSession("Main");
    }

    /// <summary>A logging instance: holds the sessions, the on/off switch and where lines go.</summary>
    public class SmartInspect
    {
        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _variables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private string _fileName;

        public SmartInspect(string appName)
        {
            AppName = appName;
        }

        public string AppName { get; set; }

        /// <summary>Logging happens only while this is true.</summary>
        public bool Enabled { get; set; }

        /// <summary>Where lines go; when null they are appended to the file of the loaded configuration, if any.</summary>
        public TextWriter Writer { get; set; }

        public Session AddSession(string name)
        {
            return new Session(this, name);
        }

        /// <summary>Sets a variable that the configuration's connection string refers to as %name%.</summary>
        public void SetVariable(string key, string value)
        {
            lock (_lock)
            {
                _variables[key] = value;
            }
        }

        /// <summary>Reads a configuration file of "key = value" lines: enabled = true|false,
        /// connections = file(filename="%apppath%\log.txt").</summary>
        public void LoadConfiguration(string fileName)
        {
            foreach (string line in File.ReadAllLines(fileName))
            {
                int eq = line.IndexOf('=');
                if (line.TrimStart().StartsWith(";") || eq < 0)
                {
                    continue;
                }
                string key = line.Substring(0, eq).Trim().ToLowerInvariant();
                string value = line.Substring(eq + 1).Trim();
                if (key == "enabled")
                {
                    Enabled = value.Equals("true", StringComparison.OrdinalIgnoreCase);
                }
                else if (key == "connections")
                {
                    Match m = Regex.Match(value, "filename\\s*=\\s*\"?([^\",)]+)");
                    lock (_lock)
                    {
                        _fileName = m.Success ? Expand(m.Groups[1].Value) : null;
                    }
                }
            }
        }

        private string Expand(string text)
        {
            foreach (KeyValuePair<string, string> v in _variables)
            {
                text = Regex.Replace(text, "%" + Regex.Escape(v.Key) + "%", v.Value.Replace("$", "$$"), RegexOptions.IgnoreCase);
            }
            return text;
        }

        internal void Write(string session, string level, string text)
        {
            if (!Enabled)
            {
                return;
            }
            string line = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}: {3}", DateTime.Now, level, session, text);
            lock (_lock)
            {
                if (Writer != null)
                {
                    Writer.WriteLine(line);
                    Writer.Flush();
                }
                else if (!string.IsNullOrEmpty(_fileName))
                {
                    try
                    {
                        File.AppendAllText(_fileName, line + Environment.NewLine);
                    }
                    catch (IOException)
                    {
                    }
                    catch (UnauthorizedAccessException)
                    {
                    }
                }
            }
        }
    }

    /// <summary>A named log session (SiAuto.Main).</summary>
    public class Session
    {
        public Session(SmartInspect parent, string name)
        {
            Parent = parent;
            Name = name;
        }

        public SmartInspect Parent { get; private set; }

        public string Name { get; set; }

        public void LogDebug(string title)
        {
            Parent.Write(Name, "Debug", title);
        }

        public void LogDebug(string title, params object[] args)
        {
            Parent.Write(Name, "Debug", Format(title, args));
        }

        public void LogError(string title)
        {
            Parent.Write(Name, "Error", title);
        }

        public void LogError(string title, params object[] args)
        {
            Parent.Write(Name, "Error", Format(title, args));
        }

        public void LogException(Exception e)
        {
            if (e != null)
            {
                Parent.Write(Name, "Error", e.GetType().FullName + ": " + e.Message + Environment.NewLine + e.StackTrace);
            }
        }

        public void LogInt(string name, int value)
        {
            Parent.Write(Name, "Message", name + " = " + value.ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>Logs the instance's public properties, one "name = value" per line.</summary>
        public void LogObject(string title, object instance)
        {
            StringBuilder text = new StringBuilder(title);
            if (instance == null)
            {
                text.Append(" = null");
            }
            else
            {
                foreach (PropertyInfo p in instance.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (p.GetIndexParameters().Length > 0)
                    {
                        continue;
                    }
                    object value;
                    try
                    {
                        value = p.GetValue(instance, null);
                    }
                    catch (Exception e)
                    {
                        value = "<" + e.GetType().Name + ">";
                    }
                    text.AppendLine().Append("  ").Append(p.Name).Append(" = ").Append(value);
                }
            }
            Parent.Write(Name, "Message", text.ToString());
        }

        private static string Format(string title, object[] args)
        {
            return args == null || args.Length == 0 ? title : string.Format(CultureInfo.InvariantCulture, title, args);
        }
    }

    /// <summary>Loads a configuration file into a SmartInspect instance now and again whenever the file changes,
    /// checking every period milliseconds.</summary>
    public class ConfigurationTimer : IDisposable
    {
        // The callers drop the object; this keeps its timer from being collected.
        private static readonly List<ConfigurationTimer> Running = new List<ConfigurationTimer>();
        private readonly SmartInspect _smartInspect;
        private readonly string _fileName;
        private readonly Timer _timer;
        private DateTime _lastWrite = DateTime.MinValue;

        public ConfigurationTimer(SmartInspect smartInspect, string fileName, int period)
        {
            if (smartInspect == null)
            {
                throw new ArgumentNullException("smartInspect");
            }
            _smartInspect = smartInspect;
            _fileName = fileName;
            Check(null);
            _timer = new Timer(Check, null, period, period);
            lock (Running)
            {
                Running.Add(this);
            }
        }

        private void Check(object state)
        {
            try
            {
                DateTime lastWrite = File.Exists(_fileName) ? File.GetLastWriteTimeUtc(_fileName) : DateTime.MinValue;
                if (lastWrite != DateTime.MinValue && lastWrite != _lastWrite)
                {
                    _lastWrite = lastWrite;
                    _smartInspect.LoadConfiguration(_fileName);
                }
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
        }

        public void Dispose()
        {
            _timer.Dispose();
            lock (Running)
            {
                Running.Remove(this);
            }
        }
    }
}
