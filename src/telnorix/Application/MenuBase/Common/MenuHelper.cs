using telnorix.Application.MenuBase.Interfaces;

namespace telnorix.Application.MenuBase.Common
{
    /// <summary>
    /// Menu utilities.
    /// </summary>
    public static class MenuHelper
    {
        /// <summary>
        /// Sets the text of every item of a menu again from its entry definition, whose name is
        /// given in the current language (the localization id when the entry uses the translation helper).
        /// </summary>
        public static void TranslateMenu(IAppMenu menu)
        {
            if (menu != null)
            {
                TranslateItems(menu.ChildMenuItems);
            }
        }

        private static void TranslateItems(System.Collections.Generic.IEnumerable<IAppMenuItem> items)
        {
            if (items == null)
            {
                return;
            }
            foreach (IAppMenuItem item in items)
            {
                if (item.MenuEntryDefinition != null)
                {
                    item.Text = item.MenuEntryDefinition.Name;
                }
                TranslateItems(item.ChildMenuItems);
            }
        }
    }
}
