/*
 * Wires the sign-in page models to one shared state object and one page model, and supplies the
 * handlers those pages call, backed by the in-memory AccountStore. The page model's
 * PageLoadedAction shows onboarding first. From login, Start branches on whether the typed e-mail
 * is known, Login checks the password and either signs in or moves to the code page, and
 * CreateAccount adds an account and shows its code in a message box. pendingAccount carries the
 * account from Login or CreateAccount to the later code check, and sentCode holds the last code
 * sent. Each path that signs someone in ends in SignedIn.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF.Example
{
    public class ExampleHost
    {
        private readonly AccountStore accounts = new AccountStore();
        private readonly UAMSharedModel shared = new UAMSharedModel();
        private readonly OnBoardingModel onBoardingModel;
        private readonly LoginModel loginModel;
        private readonly RegModel regModel;
        private readonly RegConfirmationModel regConfirmationModel;
        private readonly SocialRegModel socialRegModel;
        private readonly RecoveryModel recoveryModel;
        private readonly TFAModel tfaModel;
        /// <summary>
        /// Set by Login for a two-factor account or by CreateAccount; SubmitTFAKey, SendCode and
        /// VerificateEmail read it, so one of those two must run first.
        /// </summary>
        private Account pendingAccount;
        /// <summary>
        /// A resend replaces this value, so only the newest code passes VerificateEmail.
        /// </summary>
        private string sentCode;

        public UAMPageModel PageModel { get; }

        public ExampleHost()
        {
            // Answers the support request with a message box and returns an already completed
            // task, since nothing is awaited.
            shared.CreateSupportMailFunc = () =>
            {
                MessageBox.Show("Write to support@example.com.");
                return Task.CompletedTask;
            };

            // The lambdas here and below read fields such as onBoardingModel when they run, not
            // when they are created, so those fields need only be set before the first call.
            PageModel = new UAMPageModel
            {
                Shared = shared,
                PageLoadedAction = () => PageModel.Navigate<OnBoardingPage>(onBoardingModel)
            };

            onBoardingModel = new OnBoardingModel
            {
                Shared = shared,
                ItemsSource = new[]
                {
                    new OnBoardingItem { Title = "One account", Text = "Sign in to every service with one e-mail address." },
                    new OnBoardingItem { Title = "Safe", Text = "Protect your account with 2-factor authentication." },
                },
                NavigateToLoginAction = () => PageModel.Navigate<LoginPage>(loginModel)
            };

            loginModel = new LoginModel
            {
                Shared = shared,
                StartFunc = Start,
                LoginFunc = Login,
                SocialLoginFunc = SocialLogin,
                StartGuestAccount = () => SignedIn("a guest"),
                NavigateToPassRecoveryAction = () => PageModel.Navigate<PasswordRecoveryPage>(recoveryModel),
                NavigateToBackAction = NavigateBack
            };

            // Shared by RegModel and SocialRegModel, so both pages show the same terms, a plain
            // part followed by a linked part.
            var terms = new PolicyItemBase[]
            {
                new PolicyItemBase { Text = "By continuing, you agree to the " },
                new PolicyItem { Text = "User Agreement", Link = new Uri("https://example.com/terms") },
            };

            regModel = new RegModel
            {
                Shared = shared,
                Terms = terms,
                CreateAccountFunc = CreateAccount,
                NavigateToBackAction = NavigateBack
            };

            regConfirmationModel = new RegConfirmationModel
            {
                Shared = shared,
                VerificateEmailFunc = VerificateEmail,
                ResendEmailApproveFunc = SendCode
            };

            socialRegModel = new SocialRegModel
            {
                Shared = shared,
                Terms = terms,
                BackPageName = nameof(LoginPage),
                ConfirmSocialRegFunc = ConfirmSocialReg,
                NavigateToBackAction = NavigateBack
            };

            recoveryModel = new RecoveryModel
            {
                Shared = shared,
                PassRecoveryFunc = PassRecovery,
                NavigateToLoginAction = () => PageModel.Navigate<LoginPage>(loginModel)
            };

            tfaModel = new TFAModel
            {
                Shared = shared,
                TFATypeItem = new TFATypeItem { TFAType = TFAType.Google, IsActive = true },
                SubmitTFAKeyFunc = SubmitTFAKey
            };
        }

        /// <summary>
        /// A known e-mail goes to the password page, reusing loginModel; an unknown one goes to
        /// registration. Completes synchronously.
        /// </summary>
        private Task Start()
        {
            if (accounts.Find(shared.Email) != null)
            {
                PageModel.Navigate<PasswordConfirmPage>(loginModel);
            }
            else
            {
                PageModel.Navigate<RegistrationPage>(regModel);
            }

            return Task.CompletedTask;
        }

        private async Task Login()
        {
            Account account = accounts.Find(shared.Email);
            // A missing account and a wrong password produce the same dialog error.
            if (account == null || account.Password != shared.Password)
            {
                await ReportDialogException(9302, "RpcInvalidPassword");
                return;
            }

            // Accounts without a code sign in at once; the others wait in pendingAccount until
            // SubmitTFAKey compares the code.
            if (account.TwoFactorCode == null)
            {
                await SignedIn(account.Email);
                return;
            }

            pendingAccount = account;
            PageModel.Navigate<TFAPage>(tfaModel);
        }

        private async Task SubmitTFAKey(string key)
        {
            // An exact string comparison; on a mismatch nothing navigates and the inline error is
            // shown only if the shared callback is set.
            if (key == pendingAccount.TwoFactorCode)
            {
                await SignedIn(pendingAccount.Email);
            }
            else
            {
                shared.ShowPageExceptionCallback?.Invoke("S_EMA_CODE_IS_INVALID".GetUAMLocalizedString(), true);
            }
        }

        private async Task CreateAccount()
        {
            // The e-mail comes from the shared state that the login page filled, and the password
            // comes from regModel. The account is stored before the e-mail is confirmed, and the
            // page switches to confirmation before the code is shown.
            pendingAccount = new Account { Email = shared.Email, Password = regModel.Password };
            accounts.Add(pendingAccount);
            PageModel.Navigate<RegConfirmationPage>(regConfirmationModel);
            await SendCode();
        }

        private Task SendCode()
        {
            // Next(1000000) gives 0 to 999999 and "D6" pads with zeros, e.g. 4821 becomes 004821,
            // so every code has six characters.
            sentCode = Random.Shared.Next(1000000).ToString("D6");
            MessageBox.Show($"The code e-mailed to {pendingAccount.Email} is {sentCode}.");
            return Task.CompletedTask;
        }

        private async Task VerificateEmail(string code)
        {
            if (code == sentCode)
            {
                await SignedIn(pendingAccount.Email);
            }
            else
            {
                shared.ShowPageExceptionCallback?.Invoke("S_EMA_CODE_IS_INVALID".GetUAMLocalizedString(), true);
            }
        }

        private Task SocialLogin(SocialLoginType socialLoginType)
        {
            // Facebook maps to FacebookWithEmail and every other type to Google; ConfirmSocialReg
            // uses this to choose the displayed name.
            socialRegModel.SocialLoginRegNeeded = socialLoginType == SocialLoginType.Facebook
                ? SocialLoginRegNeeded.FacebookWithEmail
                : SocialLoginRegNeeded.Google;
            PageModel.Navigate<SocialRegConfirmationPage>(socialRegModel);
            return Task.CompletedTask;
        }

        private async Task ConfirmSocialReg()
        {
            // The e-mail is validated only when the page needs one; a null e-mail is passed as an
            // empty string.
            if (socialRegModel.IsEmailNeeded && !ValidationHelper.IsEmailValid(socialRegModel.Email ?? ""))
            {
                await ReportDialogException(9301, "RpcEmailAddressIsInvalid");
                return;
            }

            await SignedIn(socialRegModel.SocialLoginRegNeeded == SocialLoginRegNeeded.Google ? "a Google user" : socialRegModel.Email);
        }

        private async Task PassRecovery()
        {
            if (accounts.Find(shared.Email) == null)
            {
                await ReportDialogException(9301, "RpcEmailAddressIsInvalid");
                return;
            }

            // Only checks that the e-mail is known; nothing is sent, and the page just switches to
            // its password-sent state.
            recoveryModel.RecoveryPageState = RecoveryPageState.PasswordSent;
        }

        /// <summary>
        /// The login page name jumps straight to login, whatever the history holds; any other name
        /// steps back once through the page model.
        /// </summary>
        private void NavigateBack(string pageName)
        {
            if (pageName == nameof(LoginPage))
            {
                PageModel.Navigate<LoginPage>(loginModel);
            }
            else
            {
                PageModel.GoBack();
            }
        }

        private Task ReportDialogException(int code, string messageKey)
        {
            // Wraps one code and its localized message in the list the dialog callback takes;
            // callers await the returned task.
            return PageModel.ShowDialogExceptionCallback(new List<DialogExcetpionItem> { new DialogExcetpionItem(code, messageKey.GetUAMLocalizedString()) });
        }

        private Task SignedIn(string name)
        {
            MessageBox.Show($"Signed in as {name}.");
            PageModel.Navigate<OnBoardingPage>(onBoardingModel);
            // ClearNavigation runs after Navigate, so if navigating records the page being left,
            // that entry is dropped too.
            PageModel.ClearNavigation();
            return Task.CompletedTask;
        }
    }
}
