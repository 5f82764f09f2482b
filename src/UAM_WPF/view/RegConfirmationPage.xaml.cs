/*
 * Code-behind for the registration confirmation page. It sends the typed code to the model once
 * the single-input control is filled, shows either a hidden tip or a red error line, and
 * rate-limits the resend button. The resendEnableDelay counter is shared by OnNavigatedTo and
 * ResendButton_Click, and only the most recently started timer may re-enable resending. The page
 * installs the shared ShowPageExceptionCallback on arrival, and on leaving it clears that callback
 * and resets the model's code and state.
 */
namespace UAM_WPF
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Media;

    using UAM_WPF.Controls;
    using UAM_WPF.Helpers;
    using UAM_WPF.Models;

    /// <summary>
    /// 注册验证页面
    /// </summary>
    public partial class RegConfirmationPage : NavigationContent
    {
        /// <summary>
        /// Looked up once in the Loaded handler and cached; ShowPageException with clearInput
        /// depends on it being set by then.
        /// </summary>
        private SingleInputControl codeSingleInputControl;
        /// <summary>
        /// Generation counter: arrival sets it to 1 and waits 15 s; a resend click 5 s later sets
        /// it to 2 and waits 30 s; when the first wait ends 1 != 2, so only the resend timer
        /// re-enables the button.
        /// </summary>
        private int resendEnableDelay;

        /// <summary>
        /// 注册验证页面
        /// </summary>
        public RegConfirmationPage()
        {
            InitializeComponent();
        }

        public RegConfirmationModel Model { get; set; }

        internal override async void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);
            if (!(param is RegConfirmationModel))
            {
                return;
            }

            DataContext = this;

            Model = param as RegConfirmationModel;
            BackInfo = Model.BackInfo;

            // Routes shared error reports to this page's error line until OnNavigatedFrom clears
            // it.
            Model.Shared.ShowPageExceptionCallback = ShowPageException;
            Model.IsResendMailsLeft = true;
            Model.IsResendMailEnabled = false;

            int delay = ++resendEnableDelay;
            await Task.Delay(15000);
            if (delay == resendEnableDelay)
            {
                Model.IsResendMailEnabled = true;
            }
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);
            // Restores the hidden default tip even when Model is null.
            UpdateTipOrErrorControl();
            if (Model == null)
            {
                return;
            }

            Model.VerificationCode = string.Empty;
            Model.UnloadedAction?.Invoke();
            Model.RegConfPageState = RegConfPageState.Normal;

            Model.Shared.ShowPageExceptionCallback = null;
        }

        private void SelfPage_Loaded(object sender, RoutedEventArgs e)
        {
            if (codeSingleInputControl == null)
            {
                // The null check ensures the handlers are attached only once even if Loaded fires
                // again.
                codeSingleInputControl = VisualHelper.FindVisualChild<SingleInputControl>(sender as DependencyObject, "VerificationSingleInput");
                codeSingleInputControl.Filled += VerificationSingleInput_Filled;
                codeSingleInputControl.InputStateChangedToValid += CodeSingleInputControl_InputStateChangedToValid;
            }

            SixDigitCodeRun.Text = "S_EMA_EMAIL_HAS_BEEN_SENT".GetUAMLocalizedStringWithArg();
            UpdateTipOrErrorControl();
        }

        private async void VerificationSingleInput_Filled()
        {
            // The code is submitted as soon as every input is filled, without a button press.
            await Model.VerificateEmailFunc?.Invoke(Model.VerificationCode);
        }

        private void CodeSingleInputControl_InputStateChangedToValid()
        {
            UpdateTipOrErrorControl();
        }

        private void ShowPageException(string message, bool clearInput = false)
        {
            // The state is set to BadResult and the code cleared before the message is shown;
            // clearInput additionally marks the inputs invalid.
            Model.RegConfPageState = RegConfPageState.BadResult;
            Model.VerificationCode = string.Empty;
            UpdateTipOrErrorControl(true, message, clearInput);
        }

        private void UpdateTipOrErrorControl(bool isErrorExist = false, string errorText = null, bool clearInput = false)
        {
            if (isErrorExist)
            {
                TipOrErrorText.Foreground = ColorHelper.GetBrushFromHex("#FF4646");
                TipOrErrorText.Text = errorText;
                TipOrErrorText.Visibility = Visibility.Visible;
                if (clearInput)
                {
                    codeSingleInputControl.ChangeInputsStateToInvalid();
                }
            }
            else
            {
                TipOrErrorText.Foreground = (SolidColorBrush)Resources["BlackToWhite"];
                TipOrErrorText.Text = "S_EMA_CLICK_VERIFICATION_IN_EMAIL".GetUAMLocalizedString();
                // Hidden rather than Collapsed keeps the text's layout space, so the page does not
                // shift when an error appears.
                TipOrErrorText.Visibility = Visibility.Hidden;
            }
        }

        private async void ResendButton_Click(object sender, RoutedEventArgs e)
        {
            // Disabled before the request so repeated clicks cannot resend; the 30 s cooldown
            // starts only after the request finishes.
            Model.IsResendMailEnabled = false;
            int delay = ++resendEnableDelay;
            await Model.ResendEmailApproveFunc?.Invoke();

            await Task.Delay(30000);
            if (delay == resendEnableDelay)
            {
                Model.IsResendMailEnabled = true;
            }
        }

        private async void Hyperlink_Click(object sender, RoutedEventArgs e)
        {
            await Model.Shared.CreateSupportMailFunc?.Invoke();
        }
    }
}
