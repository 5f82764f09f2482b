/*
 * Data for one onboarding slide. Only IsSelected raises change notifications, through Set, so
 * later changes to Title or Text are not announced to bindings.
 */
using UAM_WPF.Helpers;

namespace UAM_WPF.Models
{
    public class OnBoardingItem : PropertyChangedBase
    {
        public string Title { get; set; }
        public string Text { get; set; }

        bool isSelected;
        public bool IsSelected
        {
            get => isSelected;
            set => Set(ref isSelected, value);
        }

        public void ChangeStateToSelected()
        {
            IsSelected = true;
        }

        public void ChangeStateToUnselected()
        {
            IsSelected = false;
        }
    }
}
