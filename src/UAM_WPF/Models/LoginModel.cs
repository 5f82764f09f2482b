/*
 * View model for the sign-in page: it holds the remember-me flag and request state, checks input
 * before calling the login, passwordless and start callbacks, and derives whether the sign-in
 * button is enabled. Assigning Shared hooks RunValidation to the shared model's
 * SharedPropertyChanged and builds SignInButtonIsEnabled, so Shared must be set before either is
 * relied on. The Start methods report field errors through out parameters and fire their callbacks
 * without awaiting them.
 */
using System;
using System.Threading.Tasks;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class LoginModel : PropertyChangedBase
    {
        public Action<string> NavigateToBackAction { get; set; }

        #region Properties

        bool isRememberMe;
        public bool IsRememberMe
        {
            get => isRememberMe;
            set => Set(ref isRememberMe, value);
        }

        public Func<SocialLoginType, System.Threading.Tasks.Task> SocialLoginFunc { get; set; }
        public Func<System.Threading.Tasks.Task> LoginFunc { get; set; }
        public Action NavigateToCreateAccountAction { get; set; }
        public Action NavigateToPassRecoveryAction { get; set; }

        public Action OnNavigatedToPage { get; set; }

        UAMSharedModel shared;
        public UAMSharedModel Shared
        {
            get => shared;
            set
            {
                shared = value;
                // RunValidation now reruns each time the shared Email or Password changes.
                shared.SharedPropertyChanged += RunValidation;

                // Built here rather than in a constructor because the computed value watches
                // Shared as one of its sources.
                InitializeComputed();
            }
        }

        bool isAllValid;
        public bool IsAllValid
        {
            get { return isAllValid; }
            set { Set(ref isAllValid, value); }
        }

        bool isRequensting;
        /// <summary>
        /// A local flag; SignInButtonIsEnabled reads Shared.IsRequesting instead of this one.
        /// </summary>
        public bool IsRequensting
        {
            get => isRequensting;
            set => Set(ref isRequensting, value);
        }

        /// <summary>
        /// Returns false with the error flags set when the email fails the shared regex or the
        /// password is empty; otherwise it starts LoginFunc and returns true, even when no callback
        /// is set. The returned task is discarded, so true means the login was started, not that it
        /// succeeded.
        /// </summary>
        public bool StartLoginFunc(out bool emailError, out bool passError)
        {
            if (!Shared.IsEmailValid)
            {
                emailError = true;
            }
            else
            {
                emailError = false;
            }

            if (Shared.Password.Length == 0)
            {
                passError = true;
            }
            else
            {
                passError = false;
            }

            if (emailError || passError) return false;

            LoginFunc?.Invoke();
            return true;
        }

        public bool StartLoginWithoutPassword(out bool emailError)
        {
            if (!Shared.IsEmailValid)
            {
                emailError = true;
            }
            else
            {
                emailError = false;
            }

            if (emailError) return false;

            LoginWithoutPasswordFunc?.Invoke();
            return true;
        }

        public bool StartLogin(out bool emailError)
        {
            if (!Shared.IsEmailValid)
            {
                emailError = true;
            }
            else
            {
                emailError = false;
            }

            if (emailError) return false;

            StartFunc?.Invoke();
            return true;
        }

        public Func<System.Threading.Tasks.Task> StartGuestAccount { get; set; }
        public Func<System.Threading.Tasks.Task> LoginWithoutPasswordFunc { get; set; }
        public Func<System.Threading.Tasks.Task> StartFunc { get; set; }

        void RunValidation()
        {
            // Only checks that both fields are non-empty; the email format is checked later
            // through IsEmailValid.
            IsAllValid = !string.IsNullOrEmpty(Shared.Email) &&
                !string.IsNullOrEmpty(Shared.Password);
        }

        #endregion

        #region Computed properties
        public ComputedUWP<bool> SignInButtonIsEnabled { get; set; }
        #endregion

        void InitializeComputed()
        {
            // Example: IsAllValid true and Shared.IsRequesting true give false; when IsRequesting
            // turns false, the change reported by Shared recomputes the value to true.
            SignInButtonIsEnabled = new ComputedUWP<bool>(this, Shared)
            {
                DependenciesName = new System.Collections.Generic.List<string>()
                {
                    nameof(IsAllValid),
                    nameof(UAMSharedModel.IsRequesting),
                },
                DependencyChangedCallback = () =>
                {
                    return IsAllValid && !Shared.IsRequesting;
                }
            };
        }
    }
}
