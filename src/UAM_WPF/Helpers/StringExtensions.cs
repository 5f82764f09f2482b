/*
 * Looks up UI strings in the Translation resources for their set culture, and can add arguments to
 * them.
 */
using UAM_WPF.Strings;

namespace UAM_WPF.Helpers
{
    public static class StringExtensions
    {
        public static string GetUAMLocalizedString(this string key)
        {
            return Translation.ResourceManager.GetString(key, Translation.Culture);
        }

        public static string GetUAMLocalizedStringWithArg(this string key, params object[] args)
        {
            string text = key.GetUAMLocalizedString();
            if (args.Length == 0)
            {
                return text;
            }

            // If the text has a {0} placeholder, the args are formatted into it; otherwise they
            // are appended with spaces, e.g. "Wait" with 5 and "s" gives "Wait 5 s".
            return text.Contains("{0}") ? string.Format(text, args) : text + " " + string.Join(" ", args);
        }
    }
}
