/*
 * Handles the password step of login for a LoginModel passed in on navigation, sharing email,
 * password and request state with other pages through Model.Shared. Arrival clears any stored
 * password and the one-time flag. Signing in copies the typed password into shared state and calls
 * the model's login function, which reports email and password errors into this page's flags.
 * Enter in the password box triggers the same sign-in, and the other buttons invoke navigation,
 * social-login or support delegates held by the model.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF
{
    public partial class PasswordConfirmPage : NavigationContent
    {
        /// <summary>
        /// Written by the model's login calls through out parameters; PasswordBox_KeyDown clears
        /// the password flag.
        /// </summary>
        private bool _emailErrorOccured;
        private bool _passErrorOccured;

        public LoginModel Model { get; set; }

        public PasswordConfirmPage()
        {
            InitializeComponent();
        }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);
            if (!(param is LoginModel))
            {
                return;
            }
            DataContext = this;
            Model = param as LoginModel;
            // Reset so that a password from an earlier visit is not reused and this page starts as
            // a normal password login.
            Model.Shared.Password = "";
            Model.Shared.IsOneTime = false;
        }

        private void NavigateToForgotPassButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToPassRecoveryAction?.Invoke();
        }

        private async void SignInButton_Click(object sender, RoutedEventArgs e)
        {
            // The password is read from the control at click time and copied into shared state
            // here rather than bound.
            Model.Shared.Password = PasswordBox.Password;
            Model.StartLoginFunc(out _emailErrorOccured, out _passErrorOccured);
        }

        private async void SignInWithoutPasswordButton_Click(object sender, RoutedEventArgs e)
        {
            // Removes surrounding whitespace from the email before the model uses it.
            Model.Shared.Email = Model.Shared.Email.Trim();
            Model.StartLoginWithoutPassword(out _emailErrorOccured);
        }

        private async void StartButton(object sender, RoutedEventArgs e)
        {
            Model.Shared.Email = Model.Shared.Email.Trim();
            Model.StartLogin(out _emailErrorOccured);
        }

        private async void GoogleLoginButton_Click(object sender, RoutedEventArgs e)
        {
            // Awaits the model's social login for the chosen provider; the page does nothing
            // further with the result.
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

        private async void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                // Only Enter pressed inside a password box signs in, and only while no request is
                // running, so repeated presses do not start overlapping logins; Handled stops
                // further processing of the key.
                if (e.OriginalSource is System.Windows.Controls.PasswordBox && !Model.Shared.IsRequesting)
                {
                    Model.Shared.Email = Model.Shared.Email?.Trim();
                    SignInButton_Click(sender, e);
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.Up && !(e.OriginalSource is TextBox))
            {
                // Up moves focus back one element, except inside text boxes, where the key is left
                // to the box.
                FocusHelper.MoveToPrevUIElement(e);
            }
        }

        private void PasswordBox_KeyDown(object sender, RoutedEventArgs e)
        {
            _passErrorOccured = false;
        }

        private void Back_To_Login_Button(object sender, RoutedEventArgs e)
        {
            // Passes "LoginPage" as the target of the back navigation.
            Model.NavigateToBackAction?.Invoke("LoginPage");
        }

        private async void Hyperlink_Click(object sender, RoutedEventArgs args)
        {
            await Model.Shared.CreateSupportMailFunc?.Invoke();
        }

        private void PageScroll_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            ScrollViewer scrollViewer = sender as ScrollViewer;
            if (e.Delta > 0)
            {
                scrollViewer.LineDown();
                PageScroll.LineUp();
            }
            else
            {
                scrollViewer.LineUp();
                PageScroll.LineDown();
            }
            // Marking the event handled keeps the ScrollViewer from also applying its default
            // wheel scrolling.
            e.Handled = true;
        }
    }
}
