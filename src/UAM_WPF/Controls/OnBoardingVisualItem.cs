/*
 * Builds one onboarding slide in code, a bold, wrapping title above wrapping body text, and keeps
 * the source item in Model for callers.
 */
using System.Windows;
using System.Windows.Controls;
using UAM_WPF.Models;

namespace UAM_WPF.Controls
{
    public class OnBoardingVisualItem : UserControl
    {
        public OnBoardingItem Model { get; }

        public OnBoardingVisualItem(OnBoardingItem item)
        {
            Model = item;
            var panel = new StackPanel();
            // Title and Text are copied once here, so later changes to the item do not reach these
            // TextBlocks.
            panel.Children.Add(new TextBlock { Text = item.Title, FontSize = 20, FontWeight = FontWeights.Bold, TextWrapping = TextWrapping.Wrap });
            panel.Children.Add(new TextBlock { Text = item.Text, TextWrapping = TextWrapping.Wrap, Margin = new Thickness(0, 8, 0, 0) });
            Content = panel;
        }
    }
}
