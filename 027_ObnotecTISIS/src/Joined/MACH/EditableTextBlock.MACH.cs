// EditableTextBlock: the text the machine detail view, the pilot home view and the Gantt control show and let the
// user rename in place. It shows its Text; a double click opens a text box on it, Enter or leaving the box takes the
// typed text and raises EndEdit, Escape drops it.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Obnotec.TISIS.Controls.EditableTextBlock
{
    public class EditableTextBlock : UserControl
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register(
            "Text", typeof(string), typeof(EditableTextBlock),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty IsEditingProperty = DependencyProperty.Register(
            "IsEditing", typeof(bool), typeof(EditableTextBlock), new PropertyMetadata(false, OnIsEditingChanged));

        private readonly TextBlock m_TextBlock = new TextBlock();
        private readonly TextBox m_TextBox = new TextBox();
        private readonly Grid m_Grid = new Grid();

        /// <summary>Raised when an edit ends with the typed text taken into <see cref="Text"/>.</summary>
        public event EventHandler EndEdit;

        public EditableTextBlock()
        {
            m_TextBlock.SetBinding(TextBlock.TextProperty, new System.Windows.Data.Binding("Text") { Source = this });
            m_TextBox.Visibility = Visibility.Collapsed;
            m_TextBox.KeyDown += TextBox_KeyDown;
            m_TextBox.LostKeyboardFocus += TextBox_LostKeyboardFocus;
            m_Grid.Children.Add(m_TextBlock);
            m_Grid.Children.Add(m_TextBox);
            Content = m_Grid;
            MouseDoubleClick += (_Sender, _E) => IsEditing = true;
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

        private static void OnIsEditingChanged(DependencyObject _Sender, DependencyPropertyChangedEventArgs _E)
        {
            EditableTextBlock l_Block = (EditableTextBlock)_Sender;
            if ((bool)_E.NewValue)
            {
                l_Block.m_TextBox.Text = l_Block.Text;
                l_Block.m_TextBlock.Visibility = Visibility.Collapsed;
                l_Block.m_TextBox.Visibility = Visibility.Visible;
                l_Block.m_TextBox.Focus();
                l_Block.m_TextBox.SelectAll();
            }
            else
            {
                l_Block.m_TextBox.Visibility = Visibility.Collapsed;
                l_Block.m_TextBlock.Visibility = Visibility.Visible;
            }
        }

        private void TextBox_KeyDown(object _Sender, KeyEventArgs _E)
        {
            if (_E.Key == Key.Enter)
            {
                Commit();
                _E.Handled = true;
            }
            else if (_E.Key == Key.Escape)
            {
                IsEditing = false;
                _E.Handled = true;
            }
        }

        private void TextBox_LostKeyboardFocus(object _Sender, KeyboardFocusChangedEventArgs _E)
        {
            Commit();
        }

        private void Commit()
        {
            if (!IsEditing)
            {
                return;
            }
            Text = m_TextBox.Text;
            IsEditing = false;
            EndEdit?.Invoke(this, EventArgs.Empty);
        }
    }
}
