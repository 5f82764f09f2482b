/*
 * Page code-behind: on Loaded it hands the model its back button and an exception-dialog callback,
 * awaits model initialisation with the content host, then runs PageLoadedAction. The dialog
 * callback shows all messages joined line by line and waits for the dialog to close. It then
 * forwards the same list to the shared DialogExceptionClosedAction, if one is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF
{
    public partial class UAMPage : UserControl
    {
        public UAMPageModel Model { get; set; }

        public UAMPage()
        {
            InitializeComponent();
        }

        private async void UAMPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Model is used without a null check, so it must be assigned before the page loads.
            Model.BackButton = BackButton;
            Model.ShowDialogExceptionCallback = ShowDialogException;
            await Model.Initialize(UAMContentControl);
            Model.PageLoadedAction?.Invoke();
        }

        private async Task ShowDialogException(List<DialogExcetpionItem> exceptions)
        {
            var dialog = new SimpleUserDialog("S_EMA_INFORMATION".GetUAMLocalizedString(),
                string.Join(Environment.NewLine, exceptions.Select(item => item.Message)),
                "S_EMA_GOT_IT".GetUAMLocalizedString(),
                "S_EMA_CLOSE".GetUAMLocalizedString());
            await dialog.ShowAsync();

            // Reading the delegate into a local once means the null check and the call use the
            // same value.
            DialogExceptionDelegate dialogExceptionClosed = Model.Shared.DialogExceptionClosedAction;
            if (dialogExceptionClosed != null)
            {
                await dialogExceptionClosed(exceptions);
            }
        }
    }
}
