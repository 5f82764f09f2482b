/*
 * View model for the password recovery page, holding the shared state, the current recovery page
 * state, the back-navigation info and the callbacks for requesting recovery or switching to the
 * create-account or login pages.
 */
using System;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class RecoveryModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }

        RecoveryPageState recoveryPageState;
        public RecoveryPageState RecoveryPageState
        {
            get { return recoveryPageState; }
            set { Set(ref recoveryPageState, value); }
        }

        public BackInfo BackInfo { get; set; }

        public Func<System.Threading.Tasks.Task> PassRecoveryFunc { get; set; }
        public Action NavigateToCreateAccountAction { get; set; }
        public Action NavigateToLoginAction { get; set; }
    }

}
