/*
 * A depth-first search of the visual tree for the first element of type T with the given name;
 * returns null when nothing matches.
 */
using System.Windows;
using System.Windows.Media;

namespace UAM_WPF.Helpers
{
    public static class VisualHelper
    {
        public static T FindVisualChild<T>(DependencyObject parent, string name) where T : FrameworkElement
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T element && element.Name == name)
                {
                    return element;
                }

                // Each child's subtree is searched before its next sibling, so a deeper match
                // under an earlier child wins; the starting parent itself is never tested.
                T found = FindVisualChild<T>(child, name);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }
    }
}
