using System;
using ELVATEC.BL;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.WebGUI.Common;
using Gizmox.WebGUI.Forms;



namespace ELVATEC.Modules
{
    /// <summary>
    /// 切换应用程序主题模块
    /// </summary>
    public class ThemesChangeModule : telnorix.Application.MenuBase.Interfaces.IAppMenuModule
    {
        /// <summary>
        /// Holds the theme to apply; the constructor seeds it with the active theme, so if the
        /// lookup in StartModule(menuItem) throws, the theme stays unchanged.
        /// </summary>
        string currentTheme;
        #region IAppMenuModule 成员
        
        /// <summary>
        /// 开启应用模块
        /// </summary>
        /// <param name="menuItem">模块信息</param>
        public void StartModule(IAppMenuItem menuItem)
        {      
            // Any exception from the property lookup or the cookie write is ignored, and the theme
            // is still applied below.
            try
            {
                currentTheme = menuItem.MenuEntryDefinition.Properties["THEME"];
                VWGHelper.SetCookiesParameter("USER_THEME", currentTheme);
            }
            catch (Exception)
            { }
            
           StartModule();
        }

        public void StartModule()
        {
             // Applies whatever currentTheme holds to the current context.
             VWGContext.Current.CurrentTheme = currentTheme;
        }

        public ThemesChangeModule()
        {
            currentTheme = VWGContext.Current.CurrentTheme;
        }

        #endregion
    }

}
