/*
 * Drives the page that confirms a social-login registration. OnNavigatedTo binds a SocialRegModel,
 * clears its email and mail opt-in, subscribes to the shared dialog-closed event and renders the
 * terms. OnNavigatedFrom resets the email, the email-needed flag, the opt-in and
 * SocialLoginRegNeeded before unsubscribing. Confirmation, from the sign-up button or Enter in a
 * password box, trims the model's email and runs its confirm function. Arrow and Enter keys step
 * focus between fields, and the email box is flagged as an error when it loses focus holding an
 * invalid address or when a closed dialog reports code 9301.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using UAM_WPF.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;
using System.Collections.Generic;
using System.Windows.Input;
using System.Windows.Documents;
using System.Threading.Tasks;

namespace UAM_WPF
{
    /// <summary>
    /// SocialRegConfirmationPage.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class SocialRegConfirmationPage : NavigationContent
    {
        public SocialRegModel Model { get; set; }

        public SocialRegConfirmationPage()
        {
            InitializeComponent();
        }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);

            // Any other parameter leaves Model and the subscription as they were.
            if (param is SocialRegModel == false)
            {
                return;
            }

            DataContext = this;
            Model = param as SocialRegModel;

            // The email starts empty on every arrival, whatever an earlier visit left in the
            // model.
            Model.Email = "";
            
            Model.Shared.DialogExceptionClosedAction += DialogExceptionClosed;

            LoadTermsToTermsTextBlock();

            Model.IsWantToReceiveMail = false;
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);

            if (Model == null)
            {
                return;
            }

            Model.Email = "";
            Model.IsEmailNeeded = false;
            Model.IsWantToReceiveMail = false;
            Model.SocialLoginRegNeeded = SocialLoginRegNeeded.None;
            Model.Shared.DialogExceptionClosedAction -= DialogExceptionClosed;
        }

        private void SelfPage_Loaded(object sender, RoutedEventArgs e)
        {
            // FacebookWithEmail is shown as "Facebook"; any other value is shown by the enum name
            // that ToString returns.
            SocialRegTitleTextBlock.Text = "S_EMA_CONTINUE_WITH".GetUAMLocalizedStringWithArg(Model.SocialLoginRegNeeded == SocialLoginRegNeeded.FacebookWithEmail ? "Facebook" : Model.SocialLoginRegNeeded.ToString());
        }

        private void LoadTermsToTermsTextBlock()
        {
            TermsTextBlock.Inlines.Clear();

            foreach (var policy in Model.Terms)
            {
                if (policy is PolicyItem policyItem)
                {
                    var hyp = new Hyperlink();
                    hyp.Click += (object sender, RoutedEventArgs e) => { Process.Start(new ProcessStartInfo(policyItem.Link.ToString()) { UseShellExecute = true }); };
                    hyp.Inlines.Add(new Run() { Text = policy.Text });
                    hyp.Style = (Style)Application.Current.Resources["UAMTermHyperlink"];

                    TermsTextBlock.Inlines.Add(hyp);
                }
                else
                {
                    TermsTextBlock.Inlines.Add(new Run() { Text = policy.Text });
                }
            }
        }

        private async void GridPanel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter in a text box only advances focus; in a password box it submits, but only
                // while the sign-up button is enabled.
                if (e.OriginalSource is TextBox)
                {
                    FocusHelper.MoveToNextUIElement(e);
                }
                else if (e.OriginalSource is PasswordBox)
                {
                    if (SignUpButton.IsEnabled == false) return;

                    e.Handled = true;
                    Model.Email = Model.Email?.Trim();
                    await Model.ConfirmSocialRegFunc?.Invoke();
                    return;
                }
            }
            else if (e.Key == Key.Up)
            {
                // Up moves focus back from any element except a text box.
                if (e.OriginalSource is TextBox == false)
                {
                    FocusHelper.MoveToPrevUIElement(e);
                }
            }
            else if (e.Key == Key.Down)
            {
                // Down advances focus, except from BackButton, where the key is swallowed so focus
                // stays put.
                if (e.OriginalSource != BackButton)
                {
                    FocusHelper.MoveToNextUIElement(e);
                }
                else
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        private async Task DialogExceptionClosed(List<DialogExcetpionItem> dialogExcetpionItems)
        {
            if (dialogExcetpionItems.Exists(cur => cur.Code == 9301))
            {
                // Selecting all the text means the next keystroke replaces the rejected address.
                EmailTextBox.Input.SelectAll();
                EmailTextBox.Input.Focus();
                InputErrorHelper.ChangeTextBoxToErrorState(EmailTextBox.Input);
            }
        }

        private async void SignUpButton_Click(object sender, RoutedEventArgs e)
        {
            Model.Email = Model.Email?.Trim();
            await Model.ConfirmSocialRegFunc?.Invoke();
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToBackAction?.Invoke(Model.BackPageName);
        }

        private void EmailTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            // Skips the check when focus went to a button named ClearInputButton.
            if ((Keyboard.FocusedElement as Button)?.Name == "ClearInputButton")
            {
                return;
            }

            // An empty box is never flagged, and this handler only sets the error state, never
            // clears it.
            if (!string.IsNullOrEmpty(EmailTextBox.Input.Text) && !ValidationHelper.IsEmailValid(EmailTextBox.Input.Text))
            {
                InputErrorHelper.ChangeTextBoxToErrorState(EmailTextBox.Input);
            }
        }
    }
}
