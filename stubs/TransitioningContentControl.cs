// Stand-in for MahApps.Metro's TransitioningContentControl (MahApps.Metro is not served by the package registry here):
// a ContentControl that slides new content in from the side that Transition names.
using System;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    public enum TransitionType
    {
        Default,
        Left,
        Right
    }

    public class TransitioningContentControl : ContentControl
    {
        public TransitionType Transition { get; set; }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            base.OnContentChanged(oldContent, newContent);
            if (Transition == TransitionType.Default || oldContent == null)
            {
                return;
            }

            var shift = new TranslateTransform();
            RenderTransform = shift;
            double from = Transition == TransitionType.Left ? ActualWidth : -ActualWidth;
            shift.BeginAnimation(TranslateTransform.XProperty, new DoubleAnimation(from, 0, TimeSpan.FromMilliseconds(300)));
        }
    }
}
