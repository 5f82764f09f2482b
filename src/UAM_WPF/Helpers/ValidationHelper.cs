/*
 * Checks an email by matching the whole string against one anchored pattern.
 */
using System.Text.RegularExpressions;

namespace UAM_WPF.Helpers
{
    public static class ValidationFieldFromUwp
    {
        public static readonly Regex MailRegex = new Regex(@"^[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}$");
    }

    public static class ValidationHelper
    {
        public static bool IsEmailValid(string email)
        {
            return ValidationFieldFromUwp.MailRegex.IsMatch(email);
        }
    }
}
