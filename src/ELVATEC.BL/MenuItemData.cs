/*
 * Looks up a menu by ID by passing the call unchanged to MenuItems.GetMenuData and returning its
 * result.
 */
using ELVATEC.Data;

namespace ELVATEC.BL
{
    public static class MenuItemData
    {
        /// <summary>
        /// 获取菜单获取数据。
        /// </summary>
        public static MenuItem GetMenuData(int menuID)
        {
            return MenuItems.GetMenuData(menuID);
        }
    }
}
