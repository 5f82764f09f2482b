/*
 * View model for the one-time password page: it holds the entered code, the page state and the
 * resend-mail cooldown, and exposes callbacks for verifying the code and resending mail. A
 * DispatcherTimer counts SecondsInResendMailBlock down in minute steps and finally re-enables
 * resending. TitleImageSource is rebuilt whenever RegConfirmationPageState changes to a new value.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class OneTimePasswordModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }

        public Action<string> NavigateToBackAction { get; set; }

        #region Properties

        object pageState;
        public object PageState
        {
            get { return pageState; }
            set { Set(ref pageState, value); }
        }

        string verificationCode;
        /// <summary>
        /// Verification Code
        /// </summary>
        public string VerificationCode
        {
            get { return verificationCode; }
            set { Set(ref verificationCode, value); }
        }

        bool isResendMailsLeft;
        /// <summary>
        /// Resend Mails Count False/True
        /// </summary>
        public bool IsResendMailsLeft
        {
            get => isResendMailsLeft;
            set => Set(ref isResendMailsLeft, value);
        }

        bool isResendMailEnabled = true;
        public bool IsResendMailEnabled
        {
            get => isResendMailEnabled;
            set => Set(ref isResendMailEnabled, value);
        }

        int secondsInResendMailBlock;
        /// <summary>
        /// Block mailing for this number of seconds
        /// </summary>
        public int SecondsInResendMailBlock
        {
            get => secondsInResendMailBlock;
            set
            {
                Set(ref secondsInResendMailBlock, value);

                // The timer is started and 20 s added only when the countdown is idle; the nested
                // assignment finds the timer running, so it adds nothing more. Example: setting 60
                // stores 80 and starts minute ticks.
                if (secondsInResendMailBlock > 0 && !secondsInResendMailBlockTimer.IsEnabled)
                {
                    secondsInResendMailBlockTimer.Start();
                    SecondsInResendMailBlock += 20;
                }
            }
        }

        RegConfPageState regConfPageState;
        public RegConfPageState RegConfirmationPageState
        {
            get { return regConfPageState; }
            set
            {
                // The rebuild runs before the new value is stored, and only when the value
                // actually differs.
                if (value != regConfPageState)
                {
                    InitializeComputed();
                }

                Set(ref regConfPageState, value);
            }
        }
        #endregion

        DispatcherTimer secondsInResendMailBlockTimer;

        public Func<string, System.Threading.Tasks.Task> VerificateEmailFunc { get; set; }
        public Func<System.Threading.Tasks.Task> ResendEmailApproveFunc { get; set; }

        public Action UnloadedAction { get; set; }

        public OneTimePasswordModel()
        {
            secondsInResendMailBlockTimer = new DispatcherTimer();
            secondsInResendMailBlockTimer.Tick += SecondsInResendMailBlockTimer_Tick;
            // Each countdown begins with a one-minute interval; the tick handler shortens it near
            // the end and restores it when it stops.
            secondsInResendMailBlockTimer.Interval = TimeSpan.FromMinutes(1);

            InitializeComputed();
        }

        #region Computed

        Computed titleImageSource;
        public Computed TitleImageSource
        {
            get => titleImageSource;
            set => Set(ref titleImageSource, value);
        }

        void InitializeComputed()
        {
            // Created with no source objects, so nothing re-triggers it: Value is looked up once,
            // when the callback is assigned, and the dependency names are never consulted.
            TitleImageSource = new Computed()
            {
                DependenciesName = new System.Collections.Generic.List<string>()
                {
                    "TFATypeItem",
                    "TFAPageState",
                },
                DependencyChangedCallback = () =>
                {
                    // Null when the application has no resources or the entry is not a
                    // DrawingImage.
                    return Application.Current.Resources?["OnePasswordEnterImage"]
                        as System.Windows.Media.DrawingImage;
                }
            };
        }
        #endregion

        /// <summary>
        /// Traced from 80: the first tick, after a minute, leaves 20 and sets a 20 s interval; the
        /// next leaves -40 and switches to 1 s; the tick after that sees a non-positive count,
        /// turns resending back on, stops the timer and restores the one-minute interval.
        /// </summary>
        private void SecondsInResendMailBlockTimer_Tick(object sender, object e)
        {
            if (SecondsInResendMailBlock <= 0)
            {
                IsResendMailsLeft = true;
                IsResendMailEnabled = true;

                secondsInResendMailBlockTimer.Stop();
                secondsInResendMailBlockTimer.Interval = TimeSpan.FromMinutes(1);
                return;
            }

            SecondsInResendMailBlock -= 60;

            // A negative remainder means the block is over, and the 1 s interval lets the next
            // tick run the stop branch almost at once.
            if (SecondsInResendMailBlock < 0)
            {
                secondsInResendMailBlockTimer.Interval = TimeSpan.FromSeconds(1);
                return;
            }

            if (SecondsInResendMailBlock < 60)
            {
                secondsInResendMailBlockTimer.Interval =
                    TimeSpan.FromSeconds(SecondsInResendMailBlock);
            }
        }
    }
}
