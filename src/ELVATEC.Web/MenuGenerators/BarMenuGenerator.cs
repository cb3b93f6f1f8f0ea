/*
 * Builds the entries of the top bar menu for the logged-on user. An admin who is not a consultant
 * first gets a Home entry; every user then gets About and Logout, followed by one entry for each
 * value of the Themes enum. Each entry names the module to open by the assembly-qualified name of
 * its type. Theme entries also carry a THEME property and value, which go to the theme change
 * module. A language helper builds four entries in the same way, each with a LANG property.
 */
using Unity;
using ELVATEC.Base;
using ELVATEC.Base.Enums;
using ELVATEC.BL;
using ELVATEC.Modules;
using System;
using System.Collections.Generic;
using telnorix.Application.MenuBase.Interfaces;
using ELVATEC.Base.Common;
using ELVATEC.Base.Interfaces;
using telnorix.Base;
using telnorix.WebGUI.Common;

namespace ELVATEC.Web.MenuGenerators
{
    public class BarMenuGenerator : IAppCustomMenuCreator
    {
        /// <summary>
        /// Generate bar menu definition.
        /// </summary>
        /// <returns></returns>
        public List<IAppMenuEntryDefinition> GenerateMenuDefinition()
        {
            // The handler is resolved from the container on each call. The current user is read
            // from it before CheckSession runs.
            ILogonHandler logonHandler = UnityHelper.Container.Resolve<ILogonHandler>();
            IUser _utilisateur = logonHandler.CurrentUser;
            logonHandler.CheckSession();
            
            List<IAppMenuEntryDefinition> _result = new List<IAppMenuEntryDefinition>();

            // Home is added only when the role is ADMIN and the access type differs from the
            // CONSULTANT enum name. Both sides are lowercased before the comparison, so an access
            // type of "Consultant" with role ADMIN gets no Home entry.
            if (_utilisateur.AccessType.ToLower() != global::ELVATEC.Base.Enums.LoginTypes.CONSULTANT.ToString().ToLower() && _utilisateur.Role == RoleTypes.ADMIN)
            {
                MenuEntryDefinition _homePage = new MenuEntryDefinition()
                {
                    ID = "mnu_Home",
                    Name = Resources.Home,
                    ModuleClassName = typeof(HomePage).AssemblyQualifiedName
                };

                _result.Add(_homePage);
            }

            // About and Logout are appended after the optional Home entry. The resulting order is
            // Home (if present), About, Logout, then the theme entries.
            _result.AddRange(new IAppMenuEntryDefinition[]
                            {       
                                new MenuEntryDefinition()  {
                                    Name = Resources.About,
                                    ID = "mnu_About",
                                    ModuleClassName = typeof(global::ELVATEC.Modules.About).AssemblyQualifiedName
                                },
                                new MenuEntryDefinition()  {
                                    Name = Resources.Logout,
                                    ID = "mnu_Logout",
                                    ModuleClassName = typeof(LogOff).AssemblyQualifiedName
                                }
                            });
            // Theme entries come last in the bar, after Logout.
            _result.AddRange(GetThemesMenuDefinition());

            return _result;
        }



        /// <summary>
        /// Generate language menu.
        /// </summary>
        /// <returns></returns>
        private List<IAppMenuEntryDefinition> GetLanguageMenuDefinition()
        {
            List<IAppMenuEntryDefinition> _result = new List<IAppMenuEntryDefinition>();

            // All four language entries open the same module type. They differ only in
            // PropertyValue under PropertyName "LANG", for example "fr" for the French entry.
            string _langModule = typeof(LanguageChangeModule).AssemblyQualifiedName;

            _result.AddRange(new IAppMenuEntryDefinition[]
                            {       
                                new MenuEntryDefinition()  {
                                    Name = Resources.Eng,
                                    ID = "mnu_Eng",
                                    ModuleClassName = _langModule,
                                    PropertyName = "LANG",
                                    PropertyValue = "en"
                                },
                                new MenuEntryDefinition()  {
                                    Name = Resources.Fr,
                                    ID = "mnu_Fr",
                                    ModuleClassName = _langModule,
                                    PropertyName = "LANG",
                                    PropertyValue = "fr"
                                },
                                new MenuEntryDefinition()  {
                                    Name = Resources.It,
                                    ID = "mnu_It",
                                    ModuleClassName = _langModule,
                                    PropertyName = "LANG",
                                    PropertyValue = "it"
                                },
                                new MenuEntryDefinition()  {
                                    Name = Resources.Deu,
                                    ID = "mnu_Deu",
                                    ModuleClassName = _langModule,
                                    PropertyName = "LANG",
                                    PropertyValue = "de"
                                }
                            }
                            ); 
            
                            

            return _result;
        }

        /// <summary>
        /// Generate theme menu.
        /// </summary>
        /// <returns></returns>
        private List<IAppMenuEntryDefinition> GetThemesMenuDefinition()
        {
            List<IAppMenuEntryDefinition> _result = new List<IAppMenuEntryDefinition>();

            string _themeModule = typeof(ThemesChangeModule).AssemblyQualifiedName;

            
            // The helper's list decides which themes appear and in what order. One menu entry is
            // produced per element.
            List<EnumHelper<ELVATEC.Base.Enums.Themes>> _themesList = EnumHelper.GetEnumList<ELVATEC.Base.Enums.Themes>();

            foreach (EnumHelper<ELVATEC.Base.Enums.Themes> _e in _themesList)
            {
                IAppMenuEntryDefinition[] _tList = new IAppMenuEntryDefinition[]
                            {       
                                new MenuEntryDefinition()  {
                                    // The displayed name is the enum description, set with
                                    // UseTranslationHelper off. The ID and PropertyValue both come
                                    // from the enum value's name; a value named X gives ID "mnu_X"
                                    // and THEME value "X".
                                    Name = _e.EnumDescription,
                                    ID = string.Format("mnu_{0}", _e.EnumValue.ToString()),
                                    ModuleClassName = _themeModule,
                                    PropertyName = "THEME",
                                    PropertyValue = _e.EnumValue.ToString(),
                                    UseTranslationHelper = false
                                }
                            };
                _result.AddRange(_tList);
            }

            return _result;
        }

    }
}
