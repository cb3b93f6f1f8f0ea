/*
 * Builds a permission-filtered set of menu rows for the current thread and turns it into a tree of
 * menu entry definitions. GetSecuredItems must run first on the same thread, because it fills the
 * thread-static query, user and culture that GetMenuLevel reads. GetMenuLevel recurses into folder
 * rows (type 1) and expands type 2 rows through a class created by name. GetParents and
 * GetMenuData read single rows, each through its own unit of work.
 */
using Unity;
using ELVATEC.Base;
using ELVATEC.Base.Common;
using ELVATEC.Base.Interfaces;
using ELVATEC.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;
using System.Linq.Expressions;

namespace ELVATEC.BL {
    public static class MenuItems {
        /// <summary>
        /// Each thread has its own copy of these fields, so on a thread where GetSecuredItems has
        /// not run they are null.
        /// </summary>
        [ThreadStatic]
        private static IQueryable<MenuItem> _qry;
        [ThreadStatic]
        private static IUser _user;
        [ThreadStatic]
        private static System.Globalization.CultureInfo _cultureInfo;

        public static void GetSecuredItems(UnitOfWork context) {
            _cultureInfo = Gizmox.WebGUI.Forms.VWGContext.Current.CurrentUICulture;
            var logonHandler = UnityHelper.Container.Resolve<ILogonHandler>();
            _user = logonHandler.CurrentUser;
            var isPartner = _user.Role == RoleTypes.Partner;
            // A partner whose access type matches the admin-domain login type, ignoring case, gets
            // only the rows with key 1 or 10, with no capability check.
            if (isPartner && _user.AccessType.ToLower() == Base.Enums.LoginTypes.ADMINDOMAIN.ToString().ToLower()) {
                _qry = context.MenuItemRepository.Get(x => x.smi_key == 1 || x.smi_key == 10);
            }
            else {
                IList<MenuItem> items = new List<MenuItem>();
                var menuItems = context.MenuItemRepository.Get();
                foreach (var menuItem in menuItems) {
                    // A zero smi_saf_id means the row needs no capability; any other value is
                    // checked against the current user.
                    if (menuItem.smi_saf_id == 0) {
                        items.Add(menuItem);
                    }
                    else if (Capabilities.Check(logonHandler.CurrentUser.UserID, menuItem.smi_saf_id)) {
                        items.Add(menuItem);
                    }
                }
                // The filtered rows are kept as an in-memory list, so later queries on _qry run
                // over this list.
                _qry = items.AsQueryable();
            }
        }
        public static List<IAppMenuEntryDefinition> GetMenuLevel(UnitOfWork context, int parentID, object param = null) {
            List<IAppMenuEntryDefinition> childList = new List<IAppMenuEntryDefinition>();
            // Takes the children of parentID in smi_order; only folder rows (type 1) get a
            // LocalizationID.
            var items = from m in _qry where m.smi_parent_id == parentID orderby m.smi_order select new MenuEntryDefinition {
                LocalizationID = m.smi_type == 1 ? m.smi_value : null,
                RootID = "main_mnu_",
                Name = m.smi_value,
                NumericID = m.smi_key,
                IconName = m.smi_icon,
                ModuleClassName = m.smi_target,
                CustomData = m,
                UseTranslationHelper = false
            };
            foreach (var item in items) {
                //Override extra custom data
                item.CustomDataExtra = param;
                MenuItem menuItem = item.CustomData as MenuItem;
                if (menuItem != null && menuItem.smi_key != 0) {
                    // The count is appended to the name only when positive, e.g. a value "X" with
                    // 3 activities becomes "X 3".
                    if (menuItem.smi_key == (int)ELVATEC.Base.Menu.AtividadesPendentes) {
                        var activities = ToDoList.GetActivitiesNumber(_user, _cultureInfo);
                        if (activities > 0) {
                            item.Name = string.Format("{0} {1}", menuItem.smi_value, activities);
                        }
                    }
                    if (menuItem.smi_type == 1) {
                        item.ChildMenus.AddRange(GetMenuLevel(context, menuItem.smi_key));
                        // A folder is listed even when empty, except the BackOffice folder, which
                        // is dropped when it has no children.
                        if (menuItem.smi_key != (int)ELVATEC.Base.Menu.BackOffice || item.ChildMenus.Count > 0) {
                            if (string.IsNullOrEmpty(item.IconName)) {
                                if (item.HasChildMenus) {
                                    item.IconName = "folder-open.png";
                                }
                                else {
                                    item.IconName = "folder-closed.png";
                                }
                            }
                            childList.Add(item);
                        }
                    }
                    else if (menuItem.smi_type == 2) {
                        if (!string.IsNullOrEmpty(menuItem.smi_value)) {
                            object obj = null;
                            // For type 2, smi_value names a class created with the context and
                            // key; the entries it generates are added in place of the row itself.
                            if (ReflectionHelper.TryCreateObjectFromClassName(ref obj, menuItem.smi_value, context, menuItem.smi_key)) {
                                var menuProvider = obj as IAppCustomMenuCreator;
                                if (childList != null) {
                                    childList.AddRange(menuProvider.GenerateMenuDefinition());
                                }
                            }
                        }
                    }
                    Type moduleType = null;
                    // When smi_target resolves to a type, the entry's module name becomes the
                    // assembly-qualified name; otherwise it keeps smi_target.
                    if (ReflectionHelper.TryCreateTypeFromClassName(ref moduleType, menuItem.smi_target)) {
                        item.ModuleClassName = moduleType.AssemblyQualifiedName;
                    }
                }
            }
            return childList;
        }

        /// <summary>
        /// Walks from the child up to the root, adding each key at the front, so the list ends root
        /// first. For example, key 5 under 2, whose parent is 0, gives [2, 5]. The walk stops at a
        /// missing key or a parent id of 0.
        /// </summary>
        public static void GetParents(int childID, ref LinkedList<int> parentsList) {
            using (var context = UnityHelper.Container.Resolve<UnitOfWork>()) {
                var queryMenu = context.MenuItemRepository.Get(x => x.smi_key == childID);
                if (queryMenu.Count() > 0) {
                    var menuItem = queryMenu.First();
                    if (menuItem != null) {
                        parentsList.AddFirst(childID);
                        if (menuItem.smi_parent_id != 0) {
                            GetParents(menuItem.smi_parent_id, ref parentsList);
                        }
                    }
                }
            }
        }

        public static MenuItem GetMenuData(int menuID) {
            using (var context = UnityHelper.Container.Resolve<UnitOfWork>()) {
                // First throws when no row has this key.
                return context.MenuItemRepository.Get(x => x.smi_key == menuID).First();
            }
        }
    }
}
