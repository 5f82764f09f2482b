/*
 * View model for finishing a social-login registration: it holds the email, the policy terms, the
 * mailing opt-in and which extra data the social provider requires, plus the confirm and
 * back-navigation callbacks.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class SocialRegModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }

        #region Properties

        string email;
        /// <summary>
        /// Separate from Shared.Email.
        /// </summary>
        public string Email
        {
            get => email;
            set => Set(ref email, value);
        }

        IEnumerable<PolicyItemBase> terms;
        public IEnumerable<PolicyItemBase> Terms
        {
            get => terms;
            set => Set(ref terms, value);
        }

        SocialLoginRegNeeded socialLoginRegNeeded;
        public SocialLoginRegNeeded SocialLoginRegNeeded
        {
            get => socialLoginRegNeeded;
            set
            {
                // Only FacebookWithEmail changes IsEmailNeeded, and only to true; assigning any
                // other value later leaves the flag as it was. The flag is raised before the new
                // value is stored.
                if (value == SocialLoginRegNeeded.FacebookWithEmail)
                {
                    IsEmailNeeded = true;
                }

                Set(ref socialLoginRegNeeded, value);
            }
        }

        bool isEmailNeeded;
        public bool IsEmailNeeded
        {
            get => isEmailNeeded;
            set => Set(ref isEmailNeeded, value);
        }

        bool isWantToReceiveMail;
        public bool IsWantToReceiveMail
        {
            get => isWantToReceiveMail;
            set => Set(ref isWantToReceiveMail, value);
        }
        #endregion

        public string BackPageName { get; set; }

        public Func<Task> ConfirmSocialRegFunc { get; set; }
        public Action<string> NavigateToBackAction { get; set; }
    }
}
