/*
 * Switches the application culture to the code in a menu entry's LANG property, first storing it
 * in the USER_CULTURE cookie, then setting CultureHelper.CurrentCulture and calling
 * InitApplicationCulture.
 */
using System.Globalization;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.WebGUI.Common;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Cambio della lingua dell'applicazione (voci di menu con la proprietà "LANG")
    /// </summary>
    public class LanguageChangeModule : IAppMenuModule
    {
        /// <summary>
        /// Set only by StartModule(menuItem); the parameterless StartModule needs it set first,
        /// since new CultureInfo(null) throws.
        /// </summary>
        string currentLang;

        public void StartModule(IAppMenuItem menuItem)
        {
            currentLang = menuItem.MenuEntryDefinition.Properties["LANG"];
            VWGHelper.SetCookiesParameter("USER_CULTURE", currentLang);
            StartModule();
        }

        public void StartModule()
        {
            CultureHelper.CurrentCulture = new CultureInfo(currentLang);
            CultureHelper.InitApplicationCulture();
        }
    }
}
