/*
 * State shared by the sign-in, registration and related pages: email, social email, password and a
 * request-in-progress flag. The setters raise their extra events only when the base Set helper
 * reports that the value changed, so assigning an equal value raises nothing. Email and Password
 * both raise SharedPropertyChanged, which LoginModel uses to revalidate; EmailSocial raises only
 * EmailChanged.
 */
using System;
using System.Threading.Tasks;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class UAMSharedModel : PropertyChangedBase
    {
        string email;
        public string Email
        {
            get => email;
            set
            {
                if (Set(ref email, value))
                {
                    EmailChanged?.Invoke();
                    SharedPropertyChanged?.Invoke();
                }
            }
        }

        string emailSocial;
        public string EmailSocial
        {
            get => emailSocial;
            set
            {
                if (Set(ref emailSocial, value))
                {
                    EmailChanged?.Invoke();
                }
            }
        }

        public bool IsEmailValid
        {
            // Evaluated on each read against the mail regex, with a null email counting as
            // invalid; it raises no change notification of its own.
            get { return Email != null && ValidationFieldFromUwp.MailRegex.IsMatch(Email); }
        }

        bool isRequesting;
        public bool IsRequesting
        {
            get => isRequesting;
            set
            {
                // IsRequestingChanged fires only when the flag actually changes.
                if (Set(ref isRequesting, value))
                {
                    IsRequestingChanged?.Invoke();
                }
            }
        }

        public event Action EmailChanged;
        public event Action IsRequestingChanged;

        public bool PreventKSLoaderAnimation { get; set; }

        public Action<string, bool> ShowPageExceptionCallback { get; set; }
        public DialogExceptionDelegate DialogExceptionClosedAction { get; set; }
        public Func<Task> CreateSupportMailFunc { get; set; }

        public bool IsOneTime { get; set; }

        string password;
        public string Password
        {
            get => password;
            set
            {
                if (Set(ref password, value))
                {
                    SharedPropertyChanged?.Invoke();
                }
            }
        }

        public event Action SharedPropertyChanged;
    }
}
