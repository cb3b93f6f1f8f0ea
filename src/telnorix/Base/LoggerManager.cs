/*
 * Fans each log message out to every ILogger exported through MEF from this assembly. The single
 * instance is built on the first read of Instance, which composes the exports once. Loggers that
 * fail to build are skipped.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.Collections.Generic;
using telnorix.Base.Interfaces;

namespace telnorix.Base
{
    /// <summary>
    /// Hands each message to every <see cref="ILogger"/> exported (MEF) by the telnorix assemblies.
    /// </summary>
    public class LoggerManager
    {
        private static LoggerManager m_instance;
        private readonly List<ILogger> m_loggers = new List<ILogger>();

        private LoggerManager()
        {
            CompositionContainer container = new CompositionContainer(new AssemblyCatalog(typeof(LoggerManager).Assembly));
            foreach (Lazy<ILogger> export in container.GetExports<ILogger>())
            {
                try
                {
                    // export.Value builds the logger lazily, so a failing constructor surfaces
                    // here and is reported on standard error instead of stopping initialization.
                    m_loggers.Add(export.Value);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Logger not available: " + ex.Message);
                }
            }
        }

        public static LoggerManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new LoggerManager();
                }
                return m_instance;
            }
        }

        public void Log(MessageLevel level, string message)
        {
            foreach (ILogger logger in m_loggers)
            {
                // Each call is guarded so that one failing logger never keeps the message from the
                // others.
                try
                {
                    logger.LogMessage(level, message);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Logging failed: " + ex.Message);
                }
            }
        }
    }
}
