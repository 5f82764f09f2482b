using System;
using System.Windows.Threading;
using UAM_WPF.Models;

namespace UAM_WPF.Helpers
{
    public class TFATypeItem : PropertyChangedBase
    {
        /// <summary>
        /// TFA model the item is bound to.
        /// </summary>
        public TFAModel? TFAModel { get; set; }

        private TFAType tFAType;
        /// <summary>
        /// Bound TFA type.
        /// </summary>
        public TFAType TFAType { get => tFAType; set => Set(ref tFAType, value); }

        /// <summary>
        /// Seconds in blocked state left.
        /// </summary>
        private int secondsInBlock;

        /// <summary>
        /// Available if non-zero.
        /// </summary>
        private DispatcherTimer secondsInBlockTimer;

        /// <summary>
        /// Seconds in blocked state left for 2FA.
        /// </summary>
        public int SecondsInBlock
        {
            get => secondsInBlock;
            set
            {
                Set(ref secondsInBlock, value);
                // The first positive value starts the one-minute timer and adds 20 seconds once.
                // The nested set sees the timer already enabled and adds nothing more, so 130
                // becomes 150.
                if (secondsInBlock > 0 && !secondsInBlockTimer.IsEnabled)
                {
                    secondsInBlockTimer.Start();
                    SecondsInBlock += 20;
                }
            }
        }

        /// <summary>
        /// Gets <see cref="TFAType"/> string. 
        /// </summary>
        public string Text
        {
            get
            {
                // Computed from TFAType on every read; unknown types give an empty string.
                return this.TFAType switch {
                    TFAType.Backup => "S_EMA_BACKUP_CODES".GetUAMLocalizedString(),
                    TFAType.Google => "S_EMA_AUTHENTICATOR_APP".GetUAMLocalizedString(),
                    TFAType.Mail => "S_EMA_ONE_TIME_PASS".GetUAMLocalizedString(),
                    TFAType.None => string.Empty,
                    _ => string.Empty
                };
            }
            set
            {
                Set(ref text, value);
            }
        }
        private string text;

        /// <summary>
        /// Whether the current tfa type is active.
        /// </summary>
        public bool IsActive
        {
            get => isActive;
            set
            {
                Set(ref isActive, value);
                // The model is told on every set, even when the value did not change.
                TFAModel?.IsActiveChanged(this);
            }
        }
        private bool isActive;

        public TFATypeItem()
        {
            secondsInBlockTimer = new DispatcherTimer();
            secondsInBlockTimer.Tick += SecondsInBlockTimer_Tick;
            secondsInBlockTimer.Interval = TimeSpan.FromMinutes(1);
        }

        /// <summary>
        /// Counting down from 150, ticks leave 90, then 30 with the next tick in 30 s, then -30
        /// with the next tick in 1 s. At or below zero the item turns active, resets to 0 and the
        /// timer stops.
        /// </summary>
        private void SecondsInBlockTimer_Tick(object? sender, EventArgs e)
        {
            //End of Time reached, or negative value
            if (SecondsInBlock <= 0)
            {
                IsActive = true;
                SecondsInBlock = 0;
                secondsInBlockTimer.Stop();
                secondsInBlockTimer.Interval = TimeSpan.FromMinutes(1);
                return;
            }

            SecondsInBlock -= 60;
            //Negative value, still counting, just to show black icons some time
            if (SecondsInBlock < 0)
            {
                secondsInBlockTimer.Interval = TimeSpan.FromSeconds(1);
                return;
            }
            //Quick change
            if (SecondsInBlock < 60)
            {
                secondsInBlockTimer.Interval = TimeSpan.FromSeconds(SecondsInBlock);
            }
        }
    }
}
