/*
 * Parses a colour string, such as a hex code, into a SolidColorBrush using WPF's ColorConverter.
 */
using System.Windows.Media;

namespace UAM_WPF.Helpers
{
    public static class ColorHelper
    {
        public static SolidColorBrush GetBrushFromHex(string hex)
        {
            return new SolidColorBrush((Color)ColorConverter.ConvertFromString(hex));
        }
    }
}
