using ELVATEC.Base.Enums;
using ELVATEC.Base.Helpers;
using telnorix.Application.MenuBase.Interfaces;

namespace ELVATEC.Modules
{
    /// <summary>
    /// Voce "Home" del menu a barra (BarMenuGenerator): riporta alla lista delle attività da fare
    /// </summary>
    public class HomePage : IAppMenuModule
    {
        /// <summary>
        /// The menu item is ignored. Both entry points load the to-do list the same way.
        /// </summary>
        public void StartModule(IAppMenuItem menuItem)
        {
            StartModule();
        }

        public void StartModule()
        {
            GlobalEvents.FireLoadMenuItemByID(this, new LoadMenuParams(MenuIDS.ToDoList, false));
        }
    }
}
