/*
 * The base window for dialogs that return a T through ResultObject. The constructor sets shared
 * window options and gives the dialog the main window as owner.
 */
using System.Threading.Tasks;
using System.Windows;

namespace UAM_WPF.Helpers
{
    public class DialogBaseT<T> : Window
    {
        public T ResultObject { get; set; }

        public DialogBaseT(bool showInTaskbar, bool isResizable)
        {
            ShowInTaskbar = showInTaskbar;
            ResizeMode = isResizable ? ResizeMode.CanResize : ResizeMode.NoResize;
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Owner = Application.Current?.MainWindow;
        }

        public Task ShowAsync()
        {
            // ShowDialog blocks until the dialog closes, so the returned task is already complete
            // and awaiting it adds no asynchrony.
            ShowDialog();
            return Task.CompletedTask;
        }
    }
}
