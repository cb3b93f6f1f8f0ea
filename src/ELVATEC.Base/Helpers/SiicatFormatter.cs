/*
 * Centers text in a fixed width, padding both sides with asterisks and one separating space; an
 * odd leftover column becomes a trailing space.
 */
using System;
using System.Text.RegularExpressions;

namespace ELVATEC.Base.Helpers
{
    public class SiicatFormatter
    {
        public static string Format(string input, int desiredLenght)
        {
            string trim = input.Trim();
            trim = Regex.Replace(trim, "[ ]{2,}", " ");
            if (trim.Length > desiredLenght)
            {
                trim = trim.Substring(0, desiredLenght);
            }

            int wordLenght = trim.Length;
            // Each side gets this many columns, so "AB" at width 9 gives 3 per side: "**", a
            // space, the text, the mirror, plus one trailing space: "** AB ** ".
            int middleSpace = (desiredLenght - wordLenght) / 2;
            var heder = middleSpace > 1 ? middleSpace - 1 : middleSpace;
            int topKewAuxHeader = middleSpace - heder;
            int topKewAuxFooter = desiredLenght - wordLenght - (2 * middleSpace);
            trim = string.Format("{0}{1}{2}{1}{0}{3}", new string('*', heder), new string(' ', topKewAuxHeader), trim, new string(' ', topKewAuxFooter));

            return trim;
        }
    }
}
