using System.Globalization;

namespace telnorix.Application
{
    /// <summary>
    /// A language the user can choose (a combo box item).
    /// </summary>
    public class LanguageOption
    {
        public LanguageOption(string cultureName, string displayName)
        {
            Culture = new CultureInfo(cultureName);
            DisplayName = displayName;
        }

        public CultureInfo Culture { get; private set; }

        public string DisplayName { get; private set; }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
