/*
 * View model for the account creation page, holding the password, the policy terms to show, the
 * mailing opt-in and a password-validity flag, plus callbacks for creating the account, social
 * login and navigation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class RegModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }

        public Action<string> NavigateToBackAction { get; set; }

        #region Properties

        string password;
        /// <summary>
        /// Kept on this model, apart from the shared model's Password that the login page uses.
        /// </summary>
        public string Password
        {
            get => password;
            set => Set(ref password, value);
        }

        IEnumerable<PolicyItemBase> terms;
        public IEnumerable<PolicyItemBase> Terms
        {
            get => terms;
            set => Set(ref terms, value);
        }

        bool isWantToReceiveMail;
        public bool IsWantToReceiveMail
        {
            get => isWantToReceiveMail;
            set => Set(ref isWantToReceiveMail, value);
        }

        #endregion

        #region Validation

        bool isPasswordValid;
        /// <summary>
        /// Nothing in this class computes it; it holds whatever value is assigned.
        /// </summary>
        public bool IsPasswordValid
        {
            get { return isPasswordValid; }
            set { Set(ref isPasswordValid, value); }
        }

        #endregion

        public BackInfo BackInfo { get; set; }

        public Func<System.Threading.Tasks.Task> CreateAccountFunc { get; set; }

        public Func<SocialLoginType, System.Threading.Tasks.Task> SocialLoginFunc { get; set; }
        public Action NavigateToLoginAction { get; set; }
    }
}
