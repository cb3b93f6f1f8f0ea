namespace ELVATEC.BL
{
    using System;
    using System.Linq;
    using System.Text;
    using ELVATEC.Data;
    using System.Globalization;

    public static class TranslationHelper
    {
        /// <summary>
        /// Method that returns a specific resource for the current thread culture, in the current application.
        /// </summary>
        /// <param name="strID">ID text string</param>
        /// <returns>Text string translated</returns>
        public static string GetDescription(string strID, CultureInfo culture, Type type)
        {
            //Get resource string with current culture
            string tmpStr = Resources.ResourceManager.GetString(strID, culture);

            // A null or empty translation counts as missing, so an empty value for the culture
            // still falls back to the default resources.
            if (string.IsNullOrEmpty(tmpStr))
            {
                // try to get the string from default resource (English)
                tmpStr = Resources.ResourceManager.GetString(strID);
            }

            if (string.IsNullOrEmpty(tmpStr))
            {
                // did not find the string.  use the same text with _ replaced by a space and return.
                tmpStr = strID.Replace("_", " ");
            }

            return tmpStr;
        } 
    }
}
