/*
 * Groups shared state, a sequence of onboarding items and two parameterless callbacks; the model
 * only stores them, and other code assigns and invokes the actions.
 */
using System;
using System.Collections.Generic;
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class OnBoardingModel : PropertyChangedBase
    {
        public UAMSharedModel Shared { get; set; }
        public IEnumerable<OnBoardingItem> ItemsSource { get; set; }
        public Action NavigateToCreateAccountAction { get; set; }
        public Action NavigateToLoginAction { get; set; }
    }
}
