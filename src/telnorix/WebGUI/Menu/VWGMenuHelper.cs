/*
 * Resolves menu icons as resource handles: GetMenuIcon looks up a named icon against a module type
 * and, if that gives nothing and useDefault is set, falls back to GetDefaultMenuIcon. The default
 * icon comes from the DefaultMenuIcon and DefaultMenuIconAssemblyClass app settings, or from a
 * built-in icon, and is cached in a static field shared by all callers.
 */
using System;
using Gizmox.WebGUI.Common.Resources;
using System.Configuration;
using telnorix.Base;
using telnorix.Base.Helpers;
using telnorix.WebGUI.Common;
using telnorix.Application.MenuBase.Interfaces;

namespace telnorix.WebGUI.Menu {
    public class VWGMenuHelper {
        /// <summary>
        /// Kept after the first non-null result, so while it stays null each call repeats the whole
        /// lookup.
        /// </summary>
        private static ResourceHandle m_defaultIcon = null;
        public static ResourceHandle GetDefaultMenuIcon() {           

            if (m_defaultIcon == null) {
                string resourceFile = ConfigurationManager.AppSettings["DefaultMenuIcon"];
                string resourceClass = ConfigurationManager.AppSettings["DefaultMenuIconAssemblyClass"];
                Type resourceType = null;
                if (!String.IsNullOrEmpty(resourceFile)) {
                    ReflectionHelper.TryCreateTypeFromClassName(ref resourceType, resourceClass);
                    m_defaultIcon = VWGHelper.GetIcon(resourceFile, resourceType);
                }

                // Reached when the setting is empty or its lookup gave null; the built-in icon is
                // resolved against this class's own type.
                if (m_defaultIcon == null) {
                    resourceType = typeof(VWGMenuHelper);
                    m_defaultIcon = VWGHelper.GetIcon(
                                      "Resources.Icons.MenuIconBlue.png",
                                      resourceType
                                      );
                }
            }
            return m_defaultIcon;
        }



        public static ResourceHandle GetMenuIcon(string iconName, Type moduleType) {
            return GetMenuIcon(iconName, moduleType, true);
        }
        /// <summary>
        /// A null or empty iconName skips the lookup, so with useDefault false the result is null.
        /// </summary>
        public static ResourceHandle GetMenuIcon(string iconName, Type moduleType, bool useDefault) {
            ResourceHandle resHandleIcon = null;

            if (!String.IsNullOrEmpty(iconName)) {
                ResourcesHelper.FileNameAsEmbeddedResource(iconName);

                resHandleIcon = VWGHelper.GetIcon(iconName, moduleType);
                                
            }

            if (resHandleIcon == null) {
                //no name
                if (useDefault) {
                    resHandleIcon = GetDefaultMenuIcon();
                }
            }

            return resHandleIcon;
        }

    }
}
