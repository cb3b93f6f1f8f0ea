using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Gizmox.WebGUI.Common.Interfaces;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// The culture of the current session.
    /// </summary>
    public static class CultureHelper
    {
        private const string CULTURE_SESSION_KEY = "telnorix.CultureHelper.CurrentCulture";

        private static readonly List<string> m_applicationLanguages = new List<string> { "it", "en", "fr", "de" };

        /// <summary>
        /// The languages the application is translated to.
        /// </summary>
        public static List<string> ApplicationLanguages
        {
            get { return m_applicationLanguages; }
        }

        /// <summary>
        /// The culture chosen for the session (by default the session's UI culture).
        /// </summary>
        public static CultureInfo CurrentCulture
        {
            get
            {
                CultureInfo culture = VWGHelper.GetSessionObject(CULTURE_SESSION_KEY) as CultureInfo;
                return culture ?? VWGContext.Current.CurrentUICulture;
            }
            set
            {
                VWGHelper.SetSessionObject(CULTURE_SESSION_KEY, value);
            }
        }

        /// <summary>
        /// Applies the chosen culture to the session and to the running thread.
        /// </summary>
        public static void InitApplicationCulture()
        {
            CultureInfo culture = CurrentCulture;
            VWGContext.Current.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(culture.Name);
        }

        /// <summary>
        /// Chooses the first browser language the application has (else the first application language) and applies it.
        /// </summary>
        public static void InitApplicationCultureForBrowser(IContext context)
        {
            string language = m_applicationLanguages[0];
            string[] userLanguages = context.HttpContext == null ? null : context.HttpContext.Request.UserLanguages;
            if (userLanguages != null)
            {
                foreach (string userLanguage in userLanguages)
                {
                    string name = userLanguage.Split(';')[0].Trim();
                    string match = m_applicationLanguages.FirstOrDefault(l => name.StartsWith(l, StringComparison.OrdinalIgnoreCase));
                    if (match != null)
                    {
                        language = match;
                        break;
                    }
                }
            }
            CurrentCulture = new CultureInfo(language);
            InitApplicationCulture();
        }

        /// <summary>
        /// Applies the session's culture to the running thread and redraws the control in it.
        /// </summary>
        public static void ApplyUICulture(Control control)
        {
            InitApplicationCulture();
            control.Update();
        }
    }
}
