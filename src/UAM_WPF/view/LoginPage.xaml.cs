/*
 * Code-behind for the login page: navigation hands it a LoginModel, and the page sets itself as
 * the data context and passes button clicks and the Enter key on to the model's delegates.
 * OnNavigatedTo subscribes to the shared model's DialogExceptionClosedAction and OnNavigatedFrom
 * removes the subscription, so the two navigation calls are expected to come in pairs. The email
 * is trimmed before each model-side login so surrounding whitespace is not submitted.
 */
namespace UAM_WPF
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    using UAM_WPF.Helpers;
    using UAM_WPF.Models;

    /// <summary>
    /// 登录的视图交互逻辑
    /// </summary>
    public partial class LoginPage : NavigationContent
    {
        private bool _emailErrorOccured;
        private bool _passErrorOccured;

        /// <summary>
        /// 登录的视图交互逻辑
        /// </summary>
        public LoginPage()
        {
            InitializeComponent();
        }

        public LoginModel Model { get; set; }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);
            // Any other parameter leaves Model and DataContext unset, and the handlers below
            // dereference Model, so they rely on an earlier navigation with a LoginModel.
            if (!(param is LoginModel))
            {
                return;
            }

            // Bindings resolve against the page itself and reach the model through the Model
            // property.
            DataContext = this;

            Model = param as LoginModel;
            // Removed again in OnNavigatedFrom; without that pairing every visit would add one
            // more handler to the shared model.
            Model.Shared.DialogExceptionClosedAction += DialogExceptionClosed;

            Model.OnNavigatedToPage?.Invoke();
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);
            if (Model == null)
            {
                return;
            }

            Model.Shared.DialogExceptionClosedAction -= DialogExceptionClosed;
        }

        private async void NavigationContent_Loaded(object sender, RoutedEventArgs e)
        {
            await Task.Delay(200);
        }

        private async void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Enter submits only from a text box and only while no request is running, so
                // repeated Enter presses cannot start overlapping logins; Handled keeps the key
                // from reaching other controls.
                if (e.OriginalSource is TextBox && !Model.Shared.IsRequesting)
                {
                    Model.Shared.Email = Model.Shared.Email?.Trim();

                    StartBtn_Click(sender, e);
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Up)
            {
                // Up moves focus backwards only outside text boxes, so caret movement inside a
                // text box is left alone.
                if (!(e.OriginalSource is TextBox))
                {
                    FocusHelper.MoveToPrevUIElement(e);
                }
            }
        }

        private async Task DialogExceptionClosed(List<DialogExcetpionItem> dialogExcetpionItems)
        {
            if (dialogExcetpionItems.Exists(cur => cur.Code == 9301))
            {
            }
        }

        private async void SignInButton_Click(object sender, RoutedEventArgs e)
        {
            Model.Shared.Email = Model.Shared.Email?.Trim();
            await Model.LoginFunc?.Invoke();
        }

        private async void GoogleLoginButton_Click(object sender, RoutedEventArgs e)
        {
            await Model.SocialLoginFunc?.Invoke(SocialLoginType.Google);
        }

        private async void FacebookLoginButton_Click(object sender, RoutedEventArgs e)
        {
            await Model.SocialLoginFunc?.Invoke(SocialLoginType.Facebook);
        }

        private void ToRegButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToCreateAccountAction?.Invoke();
        }

        private void NavigateToForgotPassButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToPassRecoveryAction?.Invoke();
        }

        private void EmailTextBox_LostFocus(object sender, RoutedEventArgs e)
        {
            if ((Keyboard.FocusedElement as Button)?.Name == "ClearInputButton")
            {
            }
        }

        private void StartBtn_Click(object sender, RoutedEventArgs e)
        {
            Model.Shared.Email = Model.Shared.Email?.Trim();
            // StartLogin reports its email error flag through the out argument into
            // _emailErrorOccured.
            Model.StartLogin(out _emailErrorOccured);
        }

        private async void Hyperlink_Click(object sender, RoutedEventArgs args)
        {
            await Model.Shared.CreateSupportMailFunc?.Invoke();
        }

        private async void GuestModeButton_Click(object sender, RoutedEventArgs e)
        {
            await Model.StartGuestAccount?.Invoke();
        }
    }
}
