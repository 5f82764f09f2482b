/*
 * Runs an onboarding carousel built from the OnBoardingModel passed in on navigation, wrapping
 * each OnBoardingItem in an OnBoardingVisualItem. The 5-second timer, the Prev/Next buttons and
 * the mouse wheel all go through ChangeNextSlide or ChangePrevSlide. Those pick a wrapped index
 * and call ChangeItemToIndex, which moves the selected state and shows the new slide. Leaving the
 * page stops the timer, and the start button invokes the model's login action.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using MahApps.Metro.Controls;
using UAM_WPF.Controls;
using UAM_WPF.Helpers;
using UAM_WPF.Models;

namespace UAM_WPF
{
    public partial class OnBoardingPage : NavigationContent
    {
        /// <summary>
        /// The slide being shown; assign it only through SelectedItem so the displayed content
        /// stays in step.
        /// </summary>
        private OnBoardingVisualItem selectedItem;
        private DispatcherTimer contentChangeSlider;

        public OnBoardingModel Model { get; set; }

        public ObservableCollection<OnBoardingVisualItem> OnBoardingVisualItems { get; set; }

        private OnBoardingVisualItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                // Setting the content of the TransitioningContentControl shows the slide, animated
                // in whatever Transition direction was set just before.
                TransitionControl.Content = selectedItem;
            }
        }

        public OnBoardingPage()
        {
            InitializeComponent();
        }

        internal override void OnNavigatedTo(object param)
        {
            base.OnNavigatedTo(param);
            // Any other parameter returns before the model, the items and the timer are set up.
            if (!(param is OnBoardingModel))
            {
                return;
            }
            DataContext = this;
            Model = param as OnBoardingModel;
            OnBoardingVisualItems = new ObservableCollection<OnBoardingVisualItem>();
            foreach (OnBoardingItem item in Model.ItemsSource)
            {
                OnBoardingVisualItems.Add(new OnBoardingVisualItem(item));
            }
            // Index 0 requires ItemsSource to yield at least one item; an empty source throws
            // ArgumentOutOfRangeException here.
            OnBoardingVisualItems[0].Model.ChangeStateToSelected();
            SelectedItem = OnBoardingVisualItems[0];
            // The timer advances every 5 seconds regardless of manual changes, which do not
            // restart it.
            contentChangeSlider = new DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
            contentChangeSlider.Tick += ContentChangeSlider_Tick;
            contentChangeSlider.Start();
        }

        internal override void OnNavigatedFrom(object param = null)
        {
            base.OnNavigatedFrom(param);
            // The null-conditional covers the case where OnNavigatedTo returned early and never
            // created a timer.
            contentChangeSlider?.Stop();
            contentChangeSlider = null;
        }

        private void NavigateToSignInButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToLoginAction?.Invoke();
        }

        private void NavigateToSignUpButton_Click(object sender, RoutedEventArgs e)
        {
            Model.NavigateToCreateAccountAction?.Invoke();
        }

        private void PrevButton_Click(object sender, RoutedEventArgs e)
        {
            ChangePrevSlide();
        }

        private void NextButton_Click(object sender, RoutedEventArgs e)
        {
            ChangeNextSlide();
        }

        private void ContentChangeSlider_Tick(object sender, EventArgs e)
        {
            ChangeNextSlide();
        }

        private void TransitionControl_PreviewMouseWheel(object sender, MouseWheelEventArgs e)
        {
            // Wheel down (negative Delta) goes forward and wheel up goes back; a Delta of 0
            // changes nothing.
            if (e.Delta < 0)
            {
                ChangeNextSlide();
                return;
            }
            if (e.Delta > 0)
            {
                ChangePrevSlide();
            }
        }

        private void ChangeNextSlide()
        {
            TransitionControl.Transition = TransitionType.Left;
            // Wraps forward: with 3 items and index 2 selected, nextIndex 3 exceeds 2 and becomes
            // 0.
            int nextIndex = OnBoardingVisualItems.IndexOf(SelectedItem) + 1;
            if (nextIndex > OnBoardingVisualItems.Count - 1)
            {
                nextIndex = 0;
            }
            ChangeItemToIndex(nextIndex);
        }

        private void ChangePrevSlide()
        {
            TransitionControl.Transition = TransitionType.Right;
            // Wraps backward: from index 0, prevIndex -1 becomes Count - 1, the last slide.
            int prevIndex = OnBoardingVisualItems.IndexOf(SelectedItem) - 1;
            if (prevIndex < 0)
            {
                prevIndex = OnBoardingVisualItems.Count - 1;
            }
            ChangeItemToIndex(prevIndex);
        }

        private void ChangeItemToIndex(int index)
        {
            // SelectedItem still refers to the old slide here, so it is unselected before the new
            // one is marked, leaving exactly one item selected.
            SelectedItem.Model.ChangeStateToUnselected();
            OnBoardingVisualItems[index].Model.ChangeStateToSelected();
            SelectedItem = OnBoardingVisualItems[index];
        }
    }
}
