/*
 * Two input-restricting controls and two XAML-backed user controls. The NumericUpDown filters key
 * events in its preview overrides, using a key list that all instances share. The TextBox predicts
 * the text each edit would produce (typed text, a Ctrl+V paste or a dropped string) and cancels
 * the edit when that text fails InputRegex. Both block input by marking the event handled instead
 * of calling the base handler.
 */
using MahApps.Metro.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ArticleEditor.Controls
{
    /// <summary>
    /// NumericUpDown that lets only navigation keys through unless manual entry is intercepted.
    /// </summary>
    /// <seealso cref="MahApps.Metro.Controls.NumericUpDown" />
    public partial class NumericUpDown : MahApps.Metro.Controls.NumericUpDown
    { 
        /// <summary>
        /// Every instance shares this list. The first constructor call fills it, and later code
        /// only reads it.
        /// </summary>
        private static IList<Key> mAllowedKeys;
        /// <summary>
        /// Initializes a new instance of the <see cref="NumericUpDown"/> class.
        /// </summary>
        public NumericUpDown()
        {
            // Because of the null check, later instances reuse the list built by the first one.
            if (mAllowedKeys == null)
            {
                mAllowedKeys = new List<Key>();
                mAllowedKeys.Add(Key.Up);
                mAllowedKeys.Add(Key.Down);
                mAllowedKeys.Add(Key.Left);
                mAllowedKeys.Add(Key.Right);
                mAllowedKeys.Add(Key.Tab);
            }
        }
        protected override void OnPreviewKeyUp(KeyEventArgs _E)
        {
            // When InterceptManualEnter is true, every key reaches the base handler. Otherwise
            // only the five keys in mAllowedKeys do, and any other key, such as a digit, is
            // swallowed.
            if (this.InterceptManualEnter || (!this.InterceptManualEnter && mAllowedKeys.Contains(_E.Key)))
            {
                base.OnPreviewKeyUp(_E);
                return;
            }

            _E.Handled = true;
        }

        protected override void OnPreviewKeyDown(KeyEventArgs _E)
        {
            // This uses the same rule as the key-up override, so a blocked key is stopped on both
            // press and release.
            if (this.InterceptManualEnter || (!this.InterceptManualEnter && mAllowedKeys.Contains(_E.Key)))
            {
                base.OnPreviewKeyDown(_E);
                return;
            }

            _E.Handled = true;
        }
    }

    /// <summary>
    /// TextBox extended with input regex support
    /// </summary>
    public partial class TextBox : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// Regex to test valid input
        /// </summary>
        public static readonly DependencyProperty InputRegexProperty =
          DependencyProperty.Register("InputRegex",
                                      typeof(string),
                                      typeof(TextBox),
                                      new FrameworkPropertyMetadata(string.Empty));

        protected override void OnPreviewDrop(DragEventArgs _E)
        {
            // Only text drops are checked; drops in other data formats fall through without being
            // handled here.
            if (_E.Data.GetDataPresent(DataFormats.UnicodeText, true))
            {
                string lText = _E.Data.GetData(DataFormats.UnicodeText) as string;
                // Builds the text the drop would produce by replacing the selection at the caret,
                // which assumes the caret sits at the start of the selection.
                String lCurrentText = this.Text.Remove(this.CaretIndex, this.SelectionLength);
                lCurrentText = lCurrentText.Insert(this.CaretIndex, lText);
                // An empty InputRegex accepts everything. Regex.IsMatch finds a match anywhere in
                // the text, so the pattern must be anchored, for example ^[0-9]*$, to constrain
                // the whole value.
                if (string.IsNullOrEmpty(this.InputRegex) || Regex.IsMatch(lCurrentText, this.InputRegex))
                {
                    base.OnPreviewDrop(_E);
                    return;
                }
                _E.Handled = true;
            }
        }

        protected override void OnPreviewKeyDown(KeyEventArgs _E)
        {
            if (_E.Key == Key.V)
            {
                // The modifiers must be exactly Control, so Ctrl+Shift+V goes straight to the base
                // handler without a check.
                if (Keyboard.Modifiers == ModifierKeys.Control)
                {
                    if (!Clipboard.ContainsText())
                    {
                        return;
                    }
                    string lText = Clipboard.GetData(DataFormats.UnicodeText) as string;
                    String lCurrentText = this.Text.Remove(this.CaretIndex, this.SelectionLength);
                    lCurrentText = lCurrentText.Insert(this.CaretIndex, lText);
                    if (string.IsNullOrEmpty(this.InputRegex) || Regex.IsMatch(lCurrentText, this.InputRegex))
                    {
                        base.OnPreviewKeyDown(_E);
                        return;
                    }
                    _E.Handled = true;
                    return;
                }
            }
            base.OnPreviewKeyDown(_E);
        }
        protected override void OnPreviewTextInput(TextCompositionEventArgs _E)
        {
            // Example: with Text "12", caret 1 and no selection, typing "a" gives "1a2". Under
            // ^[0-9]*$ that fails, and the keystroke is discarded.
            String lCurrentText = this.Text.Remove(this.CaretIndex, this.SelectionLength);
            lCurrentText = lCurrentText.Insert(this.CaretIndex, _E.Text);
            if (string.IsNullOrEmpty(this.InputRegex) || Regex.IsMatch(lCurrentText, this.InputRegex))
            {
                base.OnPreviewTextInput(_E);
                return;
            }
            _E.Handled = true;
        }

        /// <summary>
				/// Gets or sets regex to restrict input
				/// </summary>
				public string InputRegex
        {
            get { return (string)GetValue(InputRegexProperty); }
            set { SetValue(InputRegexProperty, value); }
        }
    }

    /// <summary>
    /// Interaction logic for Presetter.xaml
    /// </summary>
    public partial class Presetter : UserControl
    {
        public Presetter()
        {
            InitializeComponent();
        }
    }
    /// <summary>
    /// Interaction logic for ToolHolderLocationsContainer.xaml
    /// </summary>
    public partial class ToolHolderLocationsContainer : UserControl
    {
        public ToolHolderLocationsContainer()
        {
            InitializeComponent();
        }
    }
}
