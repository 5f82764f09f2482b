/*
 * Shows caller-supplied title, description and button captions, and each click handler stores a
 * SimpleDialogResult before closing.
 */
using System.Windows;
using System.Windows.Controls;
using UAM_WPF.Helpers;

namespace UAM_WPF
{
    /// <summary>
    /// Interaction logic for SimpleUserDialog.xaml
    /// </summary>
    public partial class SimpleUserDialog : DialogBaseT<SimpleDialogResult>
    {
        public SimpleUserDialog(string title, string desc, string acceptButton, string declineButton) : base(false, false)
        {
            // Must run first, because the named text and button elements are created here.
            InitializeComponent();
            TitleText.Text = title;
            DescText.Text = desc;
            AcceptButton.Content = acceptButton;
            DeclineButton.Content = declineButton;
        }

        private void GotItButton_Click(object sender, RoutedEventArgs e)
        {
            // Stored before Close so the result is already set when the window closes.
            ResultObject = SimpleDialogResult.Confirm;
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            ResultObject = SimpleDialogResult.Deny;
            Close();
        }
    }
}
