/*
 * Shows a string as a TextBlock and, for editing, swaps in a TextBox in the same Grid cell. Both
 * children bind to Text, and the box writes back on every keystroke, so the block and any two-way
 * bound source follow the typing live. IsEditing drives the swap through its change callback,
 * which also saves the text so Escape can put it back. Double click and F2 open the box; Enter,
 * Escape or loss of keyboard focus close it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace TeltaTro.MelsaNex.Controls
{
    /// <summary>
    /// Text that turns into a text box for editing: a double click or F2 starts editing, Enter or
    /// leaving the box keeps the new text, Escape restores the old one. IsEditing tells whether
    /// the box is open.
    /// </summary>
    public class EditableTextBlock : UserControl
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(EditableTextBlock),
                                        new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsEditingProperty =
            DependencyProperty.Register("IsEditing", typeof(bool), typeof(EditableTextBlock),
                                        new FrameworkPropertyMetadata(false, OnIsEditingChanged));

        private readonly TextBlock _textBlock = new TextBlock();
        private readonly TextBox _textBox = new TextBox();
        /// <summary>
        /// Text at the moment editing began; only Escape reads it, because every keystroke has
        /// already been written to Text.
        /// </summary>
        private string _textBeforeEditing;

        public EditableTextBlock()
        {
            _textBlock.SetBinding(TextBlock.TextProperty, new Binding("Text") { Source = this });
            // PropertyChanged pushes each keystroke into Text instead of waiting for focus loss,
            // which is why Escape has to restore a saved copy.
            _textBox.SetBinding(TextBox.TextProperty, new Binding("Text") { Source = this, UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged });
            _textBox.Visibility = Visibility.Collapsed;
            _textBox.KeyDown += TextBoxKeyDown;
            // Closing on focus loss is how clicking elsewhere keeps the edit.
            _textBox.LostKeyboardFocus += (sender, e) => IsEditing = false;

            // Both children share one Grid cell and the callback keeps exactly one of them
            // visible.
            Grid grid = new Grid();
            grid.Children.Add(_textBlock);
            grid.Children.Add(_textBox);
            Content = grid;
        }

        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public bool IsEditing
        {
            get { return (bool)GetValue(IsEditingProperty); }
            set { SetValue(IsEditingProperty, value); }
        }

        private static void OnIsEditingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EditableTextBlock editable = (EditableTextBlock)d;
            bool isEditing = (bool)e.NewValue;
            editable._textBlock.Visibility = isEditing ? Visibility.Collapsed : Visibility.Visible;
            editable._textBox.Visibility = isEditing ? Visibility.Visible : Visibility.Collapsed;
            if (isEditing)
            {
                // Saved only on the switch to true; e.g. with Text "abc", typing makes it "abcd",
                // and Escape sets it back to "abc".
                editable._textBeforeEditing = editable.Text;
                editable._textBox.Focus();
                editable._textBox.SelectAll();
            }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!IsEditing)
            {
                IsEditing = true;
                e.Handled = true;
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.F2 && !IsEditing)
            {
                IsEditing = true;
                e.Handled = true;
            }
        }

        private void TextBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // Restores the saved text before closing, so the bound source ends with the old
                // value and not the typed one.
                Text = _textBeforeEditing;
                IsEditing = false;
                e.Handled = true;
            }
            else if (e.Key == Key.Enter)
            {
                IsEditing = false;
                e.Handled = true;
            }
        }
    }
}
