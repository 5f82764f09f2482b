/*
 * A modal yes/no dialog: each button stores its answer in ResultObject and closes. Closing it any
 * other way leaves the default false.
 */
using System.Windows;
using UAM_WPF.Helpers;

namespace UAM_WPF
{
    public partial class BackupCodeTFAConfiramtionDialog : DialogBaseT<bool>
    {
        /// <summary>
        /// Hidden from the taskbar and not resizable.
        /// </summary>
        public BackupCodeTFAConfiramtionDialog() : base(false, false)
        {
            InitializeComponent();
        }

        private void ConfirmButton_Click(object sender, RoutedEventArgs e)
        {
            ResultObject = true;
            Close();
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            ResultObject = false;
            Close();
        }
    }
}
