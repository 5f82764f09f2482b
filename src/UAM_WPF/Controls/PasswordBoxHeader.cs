/*
 * Wraps a PasswordBox. Password is a plain read-only property that is read on demand rather than
 * bound.
 */
using System.Windows.Controls;

namespace UAM_WPF.Controls
{
    public class PasswordBoxHeader : UserControl
    {
        private readonly PasswordBox input = new PasswordBox();

        public string Password => input.Password;

        public PasswordBoxHeader()
        {
            Content = input;
        }
    }
}
