/*
 * Drives the registration page. OnNavigatedTo binds a RegModel, subscribes to the shared
 * dialog-closed event and renders the terms text. OnNavigatedFrom resets the mail opt-in and
 * unsubscribes. On first load, three password rules are paired with localized messages in
 * ValidationFields. Each password change runs every field's validation and sets
 * Model.IsPasswordValid from their combined status. Sign-up, from the button or from Enter
 * anywhere in the grid, trims the shared email and runs the model's account creation function.
 */
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using UAM_WPF.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UAM_WPF
{
    /// <summary>
    /// RegistrationPage.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RegistrationPage : NavigationContent
    {
        /// <summary>
        /// Set on the first Loaded event so the three validation fields are added only once, even
        /// if the page is loaded again.
        /// </summary>
        private bool isValidationRulesInitialized = false;
        public RegModel Model { get; set; }

        /// <summary>
        /// Exposed for binding and filled in SelfPage_Loaded, so it is empty until the page has
        /// loaded.
        /// </summary>
        public ObservableCollection<ValidationField> ValidationFields { get; } = new ObservableCollection<ValidationField>();

        public RegistrationPage()
        {
            InitializeComponent();
        }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);

            if (param is RegModel == false)
            {
                return;
            }

            DataContext = this;
            Model = param as RegModel;
            Model.Shared.DialogExceptionClosedAction += DialogExceptionClosed;

            BackInfo = Model.BackInfo;

            LoadTermsToTermsTextBlock();
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);

            if (Model == null)
            {
                return;
            }

            Model.IsWantToReceiveMail = false;
            Model.Shared.DialogExceptionClosedAction -= DialogExceptionClosed;
        }

        private async void SelfPage_Loaded(object sender, RoutedEventArgs e)
        {
            // This happens only once at the first time this page is displayed.
            if (isValidationRulesInitialized)
            {
                return;
            }

            isValidationRulesInitialized = true;
            // Each field pairs a rule delegate with its localized message; the length message
            // receives 8 as its argument, matching the rule's threshold.
            ValidationFields.Add(new ValidationField(LengthBigger8ValidationRule, "S_EMA_AT_LEAST_8_CHARACTERS".GetUAMLocalizedStringWithArg(8)));
            ValidationFields.Add(new ValidationField(LowerUpperValidationRule, "S_EMA_MIXING_LATIN_UPPERCASE_LOWERCASE".GetUAMLocalizedString()));
            ValidationFields.Add(new ValidationField(IncludingNumSymbValidationRule, "S_EMA_INCLUDING_NUMBERS".GetUAMLocalizedString()));

            await Task.Delay(200);
        }

        private void PasswordBox_PasswordChanged(object sender, RoutedEventArgs e)
        {
            Model.Password = PasswordBox.Password;
            foreach (var field in ValidationFields)
            {
                field.Validate(Model.Password);
            }

            // True only when every field reads Valid after validation. For example, "abcdefgH"
            // passes length and case but has no digit, so this is false. With no fields added yet,
            // All over the empty collection yields true.
            Model.IsPasswordValid = ValidationFields.All(field => field.ValidationStatus == ValidationStatus.Valid);
        }

        /// <summary>
        /// Password length must be at least 8.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool LengthBigger8ValidationRule(string input)
        {
            return input.Length >= 8;
        }

        /// <summary>
        /// Password must include at leaset one upper case letters and one lower case letters.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool LowerUpperValidationRule(string input)
        {
            // char.IsUpper and char.IsLower are Unicode-aware, so letters outside the Latin
            // alphabet also count; "Passw0rd" passes, "password1" does not.
            return input.Any(char.IsUpper) && input.Any(char.IsLower);
        }

        /// <summary>
        /// Password must include at least one number. 
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        private bool IncludingNumSymbValidationRule(string input)
        {
            // char.IsNumber accepts any Unicode numeric character, including non-ASCII digits and
            // forms such as '½', not only 0 to 9.
            return input.Any(char.IsNumber);
        }

        private void LoadTermsToTermsTextBlock()
        {
            // Clearing first keeps repeated navigations from appending the terms twice.
            TermsTextBlock.Inlines.Clear();

            foreach (var policy in Model.Terms)
            {
                if (policy is PolicyItem policyItem)
                {
                    var hyp = new Hyperlink();
                    // UseShellExecute lets the link's URL open in its default handler instead of
                    // being started as a program file.
                    hyp.Click += (object sender, RoutedEventArgs e) => { Process.Start(new ProcessStartInfo(policyItem.Link.ToString()) { UseShellExecute = true }); };
                    hyp.Inlines.Add(new Run() { Text = policy.Text });
                    hyp.Style = (Style)Application.Current.Resources["UAMTermHyperlink"];

                    TermsTextBlock.Inlines.Add(hyp);
                }
                else
                {
                    // Items that are not a PolicyItem become plain text runs, kept in the same
                    // order as Model.Terms.
                    TermsTextBlock.Inlines.Add(new Run() { Text = policy.Text });
                }
            }
        }

        private async void Grid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // As a preview (tunnelling) handler this sees Enter before the focused child does;
            // marking it handled keeps the bubbling KeyDown from firing.
            if (e.Key == Key.Return)
            {
                SignUpButton_Click(sender, e);
                e.Handled = true;
            }
        }

        public async Task DialogExceptionClosed(List<DialogExcetpionItem> dialogExcetpionItems)
        {
            var needCheckEmail = dialogExcetpionItems.Exists(cur => cur.Code == 9301);
            var needCheckPassword = dialogExcetpionItems.Exists(cur => cur.Code == 9302);
            // The 9303 check counts only when no item has code 9302.
            var needCheckLoglevelPassword = !needCheckPassword && dialogExcetpionItems.Exists(cur => cur.Code == 9303);
        }

        private void SetSelection(PasswordBox passwordBox, int start, int length)
        {
            // PasswordBox has no public selection API, so its non-public instance Select(start,
            // length) is invoked through reflection.
            passwordBox.GetType().GetMethod("Select", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(passwordBox, new object[] { start, length });
        }

        private async void SignUpButton_Click(object sender, RoutedEventArgs e)
        {
            Model.Shared.Email = Model.Shared.Email?.Trim();

            await Model.CreateAccountFunc?.Invoke();
        }

        private void ToLoginButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToLoginAction?.Invoke();
        }

        private async void Back_To_Login_Button(object sender, RoutedEventArgs e)
        {
            // Passes "LoginPage" as the target name to the model's back navigation.
            Model.NavigateToBackAction?.Invoke("LoginPage");
        }

        private async void Hyperlink_Click(object sender, RoutedEventArgs args)
        {
            await Model.Shared.CreateSupportMailFunc?.Invoke();
        }
    }
}
