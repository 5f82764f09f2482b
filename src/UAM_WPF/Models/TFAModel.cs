/*
 * View model for the two-factor authentication page: it tracks the chosen method, the entered key,
 * the page state and the resend-mail cooldown, and sorts the other methods into active and
 * inactive lists. IsActiveChanged keeps those lists in step and raises OptionIsActiveChanged.
 * Three Computed values, built in the constructor, derive the title image and which resend control
 * is visible from the chosen method, the page state and IsResendMailsLeft. The cooldown timer
 * works as in the other confirmation models and eventually sets IsResendMailsLeft to true.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class TFAModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }

        #region Properties

        TFAPageState tFAPageState;
        public TFAPageState TFAPageState
        {
            get { return tFAPageState; }
            set { Set(ref tFAPageState, value); }
        }

        string tFAKey;
        public string TFAKey
        {
            get => tFAKey;
            set => Set(ref tFAKey, value);
        }

        /// <summary>
        /// After an IsActiveChanged call for an option that is not the chosen one, that option is
        /// in one of these two lists and not in the other.
        /// </summary>
        public ObservableCollection<TFATypeItem> NotActiveTFATypeOptions { get; } = new ObservableCollection<TFATypeItem>();
        public ObservableCollection<TFATypeItem> TryTFATypeOptions { get; } = new ObservableCollection<TFATypeItem>();

        public event Action<TFATypeItem> OptionIsActiveChanged;
        public void IsActiveChanged(TFATypeItem option)
        {
            // Null options are ignored, and OptionIsActiveChanged is not raised for them.
            if (option == null) return;

            // The chosen method is not moved between the lists; its state only decides whether the
            // page is Normal or Blocked.
            if (option == TFATypeItem)
            {
                TFAPageState = option.IsActive ? TFAPageState.Normal : TFAPageState.Blocked;
                OptionIsActiveChanged?.Invoke(option);
                return;
            }

            if (!option.IsActive)
            {
                if (!NotActiveTFATypeOptions.Contains(option))
                {
                    NotActiveTFATypeOptions.Add(option);
                }

                if (TryTFATypeOptions.Contains(option))
                {
                    TryTFATypeOptions.Remove(option);
                }
            }
            else
            {
                if (!TryTFATypeOptions.Contains(option))
                {
                    // Active backup codes go to the end of the list and other active methods go to
                    // the front. Example: with [Mail, Backup], an active Google option gives
                    // [Google, Mail, Backup].
                    if (option.TFAType == TFAType.Backup)
                    {
                        TryTFATypeOptions.Add(option);
                    }
                    else
                    {
                        TryTFATypeOptions.Insert(0, option);
                    }
                }

                if (NotActiveTFATypeOptions.Contains(option))
                {
                    NotActiveTFATypeOptions.Remove(option);
                }
            }

            // Raised for both active and inactive changes, after the lists have been updated.
            OptionIsActiveChanged?.Invoke(option);
        }

        TFATypeItem tFATypeItem;
        public TFATypeItem TFATypeItem
        {
            get => tFATypeItem;
            set => Set(ref tFATypeItem, value);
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

                // Starts an idle countdown and adds 20 s once; the nested assignment finds the
                // timer running, so the addition does not repeat. Example: 100 becomes 120.
                if (secondsInResendMailBlock > 0 && !secondsInResendMailBlockTimer.IsEnabled)
                {
                    secondsInResendMailBlockTimer.Start();
                    SecondsInResendMailBlock += 20;
                }
            }
        }

        DispatcherTimer secondsInResendMailBlockTimer;

        #endregion

        public BackInfo BackInfo { get; set; }

        public Func<string, System.Threading.Tasks.Task> SubmitTFAKeyFunc { get; set; }
        public Func<System.Threading.Tasks.Task> ResendTFAEmailCodeFunc { get; set; }

        public TFAModel()
        {
            secondsInResendMailBlockTimer = new DispatcherTimer();
            secondsInResendMailBlockTimer.Tick += SecondsInResendMailBlockTimer_Tick;
            secondsInResendMailBlockTimer.Interval = TimeSpan.FromMinutes(1);

            // Runs after the timer is created; the Computed values subscribe to this model's own
            // PropertyChanged.
            InitializeComputed();
        }

        /// <summary>
        /// Traced from 120: after a minute 60 remains and the interval stays at a minute; the next
        /// tick leaves 0, which sets a zero-second interval; the tick after that sees 0, sets both
        /// resend flags true, stops the timer and restores the minute interval. Setting
        /// IsResendMailsLeft here also recomputes the two resend visibility values.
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

        #region Computed Properties

        public Computed TitleImageSource { get; set; }
        public Computed ResendButtonVisibility { get; set; }
        public Computed ResendCodeTimerVisibility { get; set; }

        void InitializeComputed()
        {
            TitleImageSource = new Computed(this)
            {
                DependenciesName = new System.Collections.Generic.List<string>()
                {
                    nameof(TFATypeItem),
                    nameof(TFAPageState),
                },
                DependencyChangedCallback = () =>
                {
                    // With no chosen method there is no title image.
                    if (TFATypeItem == null) return null;

                    // The resource key combines method, state and a fixed suffix: Mail with
                    // BadResult reads "TFAMailBadTitleIcon", and Google in a state other than
                    // BadResult or Blocked reads "TFAGoogleAuthDefaultTitleIcon".
                    string additionalName = "Default";

                    if (TFAPageState == TFAPageState.BadResult)
                    {
                        additionalName = "Bad";
                    }
                    else if (TFAPageState == TFAPageState.Blocked)
                    {
                        additionalName = "Blocked";
                    }

                    switch (TFATypeItem.TFAType)
                    {
                        case TFAType.Backup:
                            return Application.Current.Resources?["TFARecovery" + additionalName + "TitleIcon"]
                                as System.Windows.Media.DrawingImage;

                        case TFAType.Google:
                            return Application.Current.Resources?["TFAGoogleAuth" + additionalName + "TitleIcon"]
                                as System.Windows.Media.DrawingImage;

                        case TFAType.Mail:
                            return Application.Current.Resources?["TFAMail" + additionalName + "TitleIcon"]
                                as System.Windows.Media.DrawingImage;

                        // Any other method type yields no image.
                        default:
                            return null;
                    }
                }
            };


            // Visible only for the mail method while resending is allowed and the page is not
            // Blocked.
            ResendButtonVisibility = new Computed(this)
            {
                DependenciesName = new System.Collections.Generic.List<string>()
                {
                    nameof(TFATypeItem),
                    nameof(IsResendMailsLeft),
                    nameof(TFAPageState),
                },
                DependencyChangedCallback = () =>
                {
                    return TFATypeItem?.TFAType == TFAType.Mail && IsResendMailsLeft && TFAPageState != TFAPageState.Blocked
                        ? Visibility.Visible : Visibility.Collapsed;
                }
            };

            // The opposite of the resend button on IsResendMailsLeft: with Mail chosen and the
            // page not Blocked, exactly one of the two is visible; otherwise both are collapsed.
            ResendCodeTimerVisibility = new Computed(this)
            {
                DependenciesName = new System.Collections.Generic.List<string>()
                {
                    nameof(TFATypeItem),
                    nameof(IsResendMailsLeft),
                    nameof(TFAPageState),
                },
                DependencyChangedCallback = () =>
                {
                    return TFATypeItem?.TFAType == TFAType.Mail && !IsResendMailsLeft && TFAPageState != TFAPageState.Blocked
                        ? Visibility.Visible : Visibility.Collapsed;
                }
            };
        }

        #endregion
    }
}
