/*
 * Maps a RegConfPageState bound value to a title image for the one-time password page by building
 * a pack URI to a PNG resource. BadResult selects the "bad" image, and every other state selects
 * the "default" one.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using UAM_WPF.Models;

namespace UAM_WPF.Converters
{
    public class OneTimePasswordPageStateToTitleIconConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo language)
        {
            string state = "default";
            // The value must be a boxed RegConfPageState, because the unboxing cast fails on null
            // or on any other type.
            if ((RegConfPageState)value == RegConfPageState.BadResult)
            {
                state = "bad";
            }
            // For example, BadResult yields the resource path ending in tfa_mail_bad_title.png.
            return new BitmapImage(new Uri("pack://application:,,,/UAM_WPF/Resources/tfa_mail_" + state + "_title.png"));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo language)
        {
            string state = "default";
            if ((RegConfPageState)value == RegConfPageState.BadResult)
            {
                state = "bad";
            }
            return new BitmapImage(new Uri("pack://application:,,,/UAM_WPF/Resources/tfa_mail_" + state + "_title.png"));
        }
    }
}
