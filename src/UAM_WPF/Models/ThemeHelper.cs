/*
 * A static slot for the current theme, written by UAMPageModel's Theme setter.
 */
namespace UAM_WPF.Models
{
    public static class ThemeHelper
    {
        public static UAMTheme Theme { get; set; }
    }
}
