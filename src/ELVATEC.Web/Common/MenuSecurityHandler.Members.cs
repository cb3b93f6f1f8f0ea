/*
 * Filters menu entries: ResetSecurityHandler caches the current user, and
 * IsObjectAllowedForCurrentUser checks an entry's functionality id against that user's
 * capabilities.
 */
using ELVATEC.Base.Interfaces;
using ELVATEC.BL;
using ELVATEC.Data;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;
using Unity;

namespace ELVATEC.Web.Common
{
    /// <summary>
    /// Lets through the menu entries whose application functionality the logged user holds (sp_capabilities).
    /// </summary>
    public partial class MenuSecurityHandler
    {
        private IUser _user;

        public void ResetSecurityHandler()
        {
            _user = UnityHelper.Container.Resolve<ILogonHandler>().CurrentUser;
        }

        /// <summary>
        /// Entries whose CustomData is not a MenuItem, or whose smi_saf_id is 0, always pass; any
        /// other entry fails while no user is cached, e.g. before ResetSecurityHandler.
        /// </summary>
        public bool IsObjectAllowedForCurrentUser(IAppMenuEntryDefinition menuEntry)
        {
            var menuItem = menuEntry.CustomData as MenuItem;
            return menuItem == null || menuItem.smi_saf_id == 0 || (_user != null && Capabilities.Check(_user.UserID, menuItem.smi_saf_id));
        }
    }
}
