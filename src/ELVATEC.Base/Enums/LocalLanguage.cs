/*
 * Maps the current VWGContext UI culture to a numeric language ID: 2 for Italian, 3 for French, 4
 * for German, and 1 for any other culture.
 */
using System.Globalization;
using Gizmox.WebGUI.Forms;
using Gizmox.WebGUI.Common;


namespace ELVATEC.Base.Enums
{
    public static class LocalLanguage
    {
        public static int GetLangID()
        {
            int result;
            CultureInfo ci;
            ci = VWGContext.Current.CurrentUICulture;
            // The whole culture name is upper-cased and compared with the enum member name. A
            // neutral name such as "fr" matches FR and gives 3, while a specific name such as
            // "fr-CH" matches none and gives 1.
            if (ci.Name.ToUpperInvariant() == Languages.IT.ToString())
            {
                result = 2;
            }
            else
            {
                if (ci.Name.ToUpperInvariant() == Languages.FR.ToString())
                {
                    result = 3;
                }
                else
                {
                    if (ci.Name.ToUpperInvariant() == Languages.DE.ToString())
                    {
                        result = 4;
                    }
                    else
                    {
                        result = 1;
                    }
                }
            }
            return result;
        }
    }
}
