/*
 * Attaches to a TextBox and turns key presses into focus moves. Backspace moves focus to the
 * previous element in the traversal order, and Enter moves it to the next.
 */
using Microsoft.Xaml.Behaviors;
using System.Windows.Controls;
using System.Windows.Input;

namespace UAM_WPF.Helpers
{
    public class TextBoxEnterKeyUpdateBehavior : Behavior<TextBox>
    {
        protected override void OnAttached()
        {
            if (base.AssociatedObject != null)
            {
                base.OnAttached();
                // The handler is attached only when a TextBox is present, and OnDetaching removes
                // that same handler.
                base.AssociatedObject.KeyDown += AssociatedObject_KeyDown;
            }
        }

        protected override void OnDetaching()
        {
            if (base.AssociatedObject != null)
            {
                AssociatedObject.KeyDown -= AssociatedObject_KeyDown;
                base.OnDetaching();
            }
        }

        private void AssociatedObject_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // The sender pattern check ignores key events raised from any sender that is not a
            // TextBox.
            if (sender is TextBox textBox)
            {
                if (e.Key == Key.Back)
                {
                    // Backspace moves focus whatever the box contains, because the text is never
                    // checked. The event is not marked handled.
                    textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
                }
                else if (e.Key == Key.Enter)
                {
                    textBox.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                }
            }
        }
    }
}
