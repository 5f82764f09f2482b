/*
 * Marks a TextBox as erroneous by giving its border a fixed hex-colour brush.
 */
using System.Windows.Controls;

namespace UAM_WPF.Helpers
{
    public static class InputErrorHelper
    {
        public static void ChangeTextBoxToErrorState(TextBox textBox)
        {
            textBox.BorderBrush = ColorHelper.GetBrushFromHex("#FF4646");
        }
    }
}
