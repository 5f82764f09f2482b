/*
 * Picks a vector title icon for the verification mail page from application resources, keyed by
 * page state and the current theme. The key joins a fixed prefix, a state part and an optional
 * dark part, so each state and theme pair needs its own DrawingImage resource.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using UAM_WPF.Models;

namespace UAM_WPF.Converters
{
    public class VerificationMailToIconConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string state = "_default";
            string dark = "";
            if ((RegConfPageState)value == RegConfPageState.BadResult)
            {
                state = "_bad";
            }
            // The theme is read each time a conversion runs.
            if (ThemeHelper.Theme == UAMTheme.Dark)
            {
                dark = "_dark";
            }
            // BadResult under the dark theme gives the key verification_bad_darktitle, and any
            // other state in a non-dark theme gives verification_defaulttitle. The found resource
            // must be a DrawingImage for the cast to succeed.
            return (DrawingImage)Application.Current.Resources["verification" + state + dark + "title"];
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string state = "_default";
            string dark = "";
            if ((RegConfPageState)value == RegConfPageState.BadResult)
            {
                state = "_bad";
            }
            if (ThemeHelper.Theme == UAMTheme.Dark)
            {
                dark = "_dark";
            }
            return (DrawingImage)Application.Current.Resources["verification" + state + dark + "title"];
        }
    }
}
