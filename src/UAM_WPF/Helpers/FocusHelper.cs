using System.Windows;
using System.Windows.Input;

namespace UAM_WPF.Helpers
{
    static class FocusHelper
    {
        /// <summary>
        /// Moves keyboard focus forward in tab order. The key is marked handled only if focus
        /// actually moved, so otherwise it keeps routing.
        /// </summary>
        internal static void MoveToNextUIElement(KeyEventArgs e)
        {
            // Creating a FocusNavigationDirection object and setting it to a
            // local field that contains the direction selected.
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Next;

            // MoveFocus takes a TraversalRequest as its argument.
            TraversalRequest request = new TraversalRequest(focusDirection);

            // Gets the element with keyboard focus.
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

            // Change keyboard focus.
            if (elementWithFocus != null)
            {
                // MoveFocus returns false when nothing further can take focus; the key then stays
                // unhandled.
                if (elementWithFocus.MoveFocus(request))
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same as MoveToNextUIElement, but moves backward. If the focused element is not a
        /// UIElement, nothing happens.
        /// </summary>
        internal static void MoveToPrevUIElement(KeyEventArgs e)
        {
            // Creating a FocusNavigationDirection object and setting it to a
            // local field that contains the direction selected.
            FocusNavigationDirection focusDirection = FocusNavigationDirection.Previous;

            // MoveFocus takes a TraversalRequest as its argument.
            TraversalRequest request = new TraversalRequest(focusDirection);

            // Gets the element with keyboard focus.
            UIElement elementWithFocus = Keyboard.FocusedElement as UIElement;

            // Change keyboard focus.
            if (elementWithFocus != null)
            {
                if (elementWithFocus.MoveFocus(request))
                {
                    e.Handled = true;
                }
            }
        }
    }
}
