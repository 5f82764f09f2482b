/*
 * The base class for pages the navigation service shows. BackInfo overrides the back target, and
 * the two hooks run on arrival and departure.
 */
using System.Windows.Controls;
using UAM_WPF.Models;

namespace UAM_WPF.Helpers
{
    public class NavigationContent : UserControl
    {
        public BackInfo BackInfo { get; set; }

        internal virtual void OnNavigatedTo(object param)
        {
        }

        internal virtual void OnNavigatedFrom(object param = null)
        {
        }
    }
}
