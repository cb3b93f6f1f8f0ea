using System;
using System.Web;

namespace telnorix.Application.Web
{
    public class ApplicationHelper
    {
        /// <summary>
        /// Gets a value indicating whether this session is first session.
        /// </summary>
        /// <value>true if this session is first session; otherwise, false.</value>
        public static bool IsFirstSession
        {
            get
            {
                // The first session that reads this becomes the recorded one for the rest of this
                // AppDomain, because the field is static.
                if (string.IsNullOrEmpty(m_firstSessID))
                {
                    m_firstSessID = HttpContext.Current.Session.SessionID;
                }
                return HttpContext.Current.Session.SessionID == m_firstSessID;
            }
        }
        /// <summary>
        /// Gets a value indicating whether this instance is application start.
        /// </summary>
        /// <value>
        /// true if this instance is application start; otherwise, false.
        /// </value>
        public static bool IsApplicationStart
        {
            get
            {
                if (!IsFirstSession) return false;
                // Reading this consumes the flag, so only the first read from the first session
                // returns true.
                var first = m_isFirstStart;
                m_isFirstStart = false;
                return first;
            }
        }
        /// <summary>
        /// Restart the application.
        /// </summary>
        public static void RestartApplication()
        {
            // Requests still running in this domain then see no start. A new domain begins with
            // the initial values.
            m_isFirstStart = false;
            m_firstSessID = string.Empty;
            HttpRuntime.UnloadAppDomain();
        }
        static String m_firstSessID = string.Empty;
        static bool m_isFirstStart = true;
    }
}
