/*
 * Drives the password recovery page. OnNavigatedTo takes a RecoveryModel, binds the page to itself
 * and subscribes to the shared dialog-closed event. OnNavigatedFrom resets the page state to
 * Normal and unsubscribes. The submit button and the Enter key both trim the shared email and then
 * run the model's recovery function, and the support link runs the shared mail function. When a
 * closed dialog reports code 9301, the email input is refocused and put into error state.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using UAM_WPF.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF
{
    /// <summary>
    /// PasswordRecoveryPage.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PasswordRecoveryPage : NavigationContent
    {
        public RecoveryModel Model { get; set; }

        public PasswordRecoveryPage()
        {
            InitializeComponent();
        }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);

            // Any other parameter leaves DataContext, Model and the subscription untouched, so
            // Model stays null or keeps an earlier model.
            if (param is RecoveryModel == false)
            {
                return;
            }

            DataContext = this;
            Model = param as RecoveryModel;
            Model.Shared.DialogExceptionClosedAction += DialogExceptionClosed;

            BackInfo = Model.BackInfo;
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);

            // Covers the case where no RecoveryModel was ever received, so there is nothing to
            // reset or unsubscribe.
            if (Model == null)
            {
                return;
            }

            Model.RecoveryPageState = RecoveryPageState.Normal;
            Model.Shared.DialogExceptionClosedAction -= DialogExceptionClosed;
        }

        private async Task DialogExceptionClosed(List<DialogExcetpionItem> dialogExcetpionItems)
        {
            if (dialogExcetpionItems.Exists(cur => cur.Code == 9301))
            {
                var textBox = VisualHelper.FindVisualChild<TextBoxHeader>(this, "EmailTextBox")?.Input;

                if (textBox != null)
                {
                    // The caret goes to the end of the text before focusing, so typing continues
                    // after what was already entered.
                    textBox.CaretIndex = textBox.Text.Length;
                    textBox.Focus();
                    InputErrorHelper.ChangeTextBoxToErrorState(textBox);
                }
            }
        }

        private async void SubmitButton_Click(object sender, RoutedEventArgs e)
        {
            Model.Shared.Email = Model.Shared.Email?.Trim();
            await Model.PassRecoveryFunc?.Invoke();
        }

        private void NavigateToSignInButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToLoginAction?.Invoke();
        }

        private async void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            await Model.Shared.CreateSupportMailFunc?.Invoke();
        }

        private async void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is ignored while a shared request is in flight; when acted on, marking it
            // handled stops it from going further.
            if (e.Key == Key.Return && !Model.Shared.IsRequesting)
            {
                e.Handled = true;
                Model.Shared.Email = Model.Shared.Email?.Trim();
                await Model.PassRecoveryFunc?.Invoke();
            }
        }

        private async void NavigationContent_Loaded(object sender, RoutedEventArgs e)
        {
            // The email box is looked up in the visual tree only after a 300 ms wait; if it isn't
            // found, the null-conditional skips the focus call.
            await Task.Delay(300);

            //textbox focus 
            VisualHelper.FindVisualChild<TextBoxHeader>(this, "EmailTextBox")?.Input.Focus();
        }

    }
}
