/*
 * Wraps a TextBox, keeping it in step with a Text dependency property that binds two-way by
 * default, so consumers bind to Text and not to the inner box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace UAM_WPF.Controls
{
    public class TextBoxHeader : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(TextBoxHeader),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public TextBox Input { get; } = new TextBox();

        public TextBoxHeader()
        {
            // Source = this ties the inner box to the outer Text. PropertyChanged pushes each
            // keystroke at once instead of on focus loss, and the two-way metadata carries it on
            // to the consumer's binding.
            Input.SetBinding(TextBox.TextProperty, new Binding(nameof(Text)) { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            Content = Input;
        }
    }
}
