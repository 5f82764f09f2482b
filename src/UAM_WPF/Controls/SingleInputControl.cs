/*
 * Six-digit numeric code entry: one TextBox is hosted as the content, and its text is two-way
 * bound to the Text dependency property. Typed non-digits are dropped, and Filled is raised
 * whenever the text reaches six characters. A caller flags a wrong code with
 * ChangeInputsStateToInvalid. The next edit then clears the error border and raises
 * InputStateChangedToValid. ResetInputsState clears both the flag and the text without raising
 * that event.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using UAM_WPF.Helpers;

namespace UAM_WPF.Controls
{
    public class SingleInputControl : UserControl
    {
        private const int CodeLength = 6;

        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(nameof(Text), typeof(string), typeof(SingleInputControl),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        public event Action Filled;
        public event Action InputStateChangedToValid;

        private readonly TextBox input = new TextBox { MaxLength = CodeLength };
        private bool isInvalid;

        public SingleInputControl()
        {
            // The PropertyChanged trigger pushes each keystroke into Text immediately, rather than
            // when focus is lost.
            input.SetBinding(TextBox.TextProperty, new Binding(nameof(Text)) { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            // Input is rejected if any character is not a digit, so a multi-character input such
            // as "1a" is dropped whole.
            input.PreviewTextInput += (sender, e) => e.Handled = !e.Text.All(char.IsDigit);
            input.TextChanged += Input_TextChanged;
            Content = input;
        }

        public void ChangeInputsStateToInvalid()
        {
            isInvalid = true;
            InputErrorHelper.ChangeTextBoxToErrorState(input);
            // With the whole text selected, the next typed digit replaces the wrong code, and that
            // edit's TextChanged clears the error state.
            input.SelectAll();
        }

        public void ResetInputsState()
        {
            isInvalid = false;
            input.ClearValue(BorderBrushProperty);
            // The flag is cleared before this, so the TextChanged raised by Clear does not fire
            // InputStateChangedToValid.
            input.Clear();
        }

        private void Input_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Only the first change after an error does this work, because the flag is reset here.
            if (isInvalid)
            {
                isInvalid = false;
                input.ClearValue(BorderBrushProperty);
                InputStateChangedToValid?.Invoke();
            }

            // This fires on every change that leaves exactly six characters; for example, typing
            // the sixth digit fires it once.
            if (input.Text.Length == CodeLength)
            {
                Filled?.Invoke();
            }
        }
    }
}
