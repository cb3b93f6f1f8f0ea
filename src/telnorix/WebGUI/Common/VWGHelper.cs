using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Gizmox.WebGUI.Common.Resources;
using Gizmox.WebGUI.Forms;

namespace telnorix.WebGUI.Common
{
    /// <summary>
    /// Session and application objects, cookies and icons of the Visual WebGui context.
    /// </summary>
    public static class VWGHelper
    {
        private static readonly Dictionary<string, object> m_applicationObjects = new Dictionary<string, object>();

        #region Session and application objects

        public static object GetSessionObject(string key)
        {
            return VWGContext.Current.Session[key];
        }

        public static void SetSessionObject(string key, object value)
        {
            VWGContext.Current.Session[key] = value;
        }

        /// <summary>
        /// Stores an object shared by all the sessions of the application.
        /// </summary>
        public static void SetApplicationObject(string key, object value)
        {
            lock (m_applicationObjects)
            {
                m_applicationObjects[key] = value;
            }
        }

        #endregion

        #region Cookies

        /// <summary>
        /// Gets the value of a browser cookie (null when it is not set).
        /// </summary>
        public static string GetCookiesParameter(string name)
        {
            HttpCookie cookie = VWGContext.Current.HttpContext.Request.Cookies[name];
            return cookie == null ? null : cookie.Value;
        }

        /// <summary>
        /// Sets a browser cookie, kept for a year.
        /// </summary>
        public static void SetCookiesParameter(string name, string value)
        {
            HttpContext context = VWGContext.Current.HttpContext;
            HttpCookie cookie = new HttpCookie(name, value);
            cookie.Expires = DateTime.Now.AddYears(1);
            context.Response.Cookies.Set(cookie);
            context.Request.Cookies.Set(cookie);
        }

        #endregion

        #region Icons

        /// <summary>
        /// Gets an icon: the resource embedded in the type's assembly under that name, else the icon file of that name.
        /// </summary>
        public static ResourceHandle GetIcon(string name, Type type)
        {
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }
            if (type != null && type.Assembly.GetManifestResourceNames().Any(r => r.EndsWith("." + name, StringComparison.OrdinalIgnoreCase)))
            {
                return new AssemblyResourceHandle(type, name);
            }
            return new IconResourceHandle(name);
        }

        #endregion
    }
}
