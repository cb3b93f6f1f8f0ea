/*
 * Builds the navigation menu entries for one level from stored data. A unit of work is resolved
 * from the container, secured items are loaded through it, and then the entries under ParentID (0
 * by default) are fetched with CustomData (null by default). The unit of work is disposed after
 * the list is returned.
 */
using Unity;
using ELVATEC.BL;
using ELVATEC.Data;
using System.Collections.Generic;
using telnorix.Application.MenuBase.Interfaces;
using telnorix.Base;

namespace ELVATEC.Web.MenuGenerators
{
    public class NavMenuGenerator : IAppCustomMenuCreator
    {
        public int ParentID { get; set; }
        public object CustomData { get; set; }

        public NavMenuGenerator()
        {
            this.ParentID = 0;
            this.CustomData = null;
        }


        /// <summary>
        /// Generate nav menu definition.
        /// </summary>
        /// <returns></returns>
        public List<IAppMenuEntryDefinition> GenerateMenuDefinition()
        {

            using (UnitOfWork _unitOfWork = UnityHelper.Container.Resolve<UnitOfWork>())
            {
                MenuItems.GetSecuredItems(_unitOfWork);
                List<IAppMenuEntryDefinition> _result = MenuItems.GetMenuLevel(_unitOfWork, this.ParentID, this.CustomData);
                return _result;
            }
        }
    }
}
