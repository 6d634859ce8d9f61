/*
 * Extends the WPF text box so that its bound Text is pushed to the source after typing pauses, on
 * Escape and on losing focus. On focus gain the Text binding is replaced by a copy that has no
 * converter and updates on lost focus, and the removed converter is kept in a field. On focus loss
 * the edit is written back and a binding with that converter is restored. Text changes start a
 * background task that shares a timestamp and a task field with the UI thread and pushes the text
 * through the dispatcher.
 */
namespace Obnotec.TISIS.Controls
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;

    public partial class TrackableTextBox : TextBox
    {
        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(TrackableTextBox), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.Journal));
        private const String CLICKTARGETTYPENAME = "ClickTargetTypeName";
        /// <summary>
        /// Holds the pending debounce task; null means none is running, and the task sets it back
        /// to null after pushing.
        /// </summary>
        private Task _dateChangedTask;
        private DateTime _lastChangeDateTime;
        /// <summary>
        /// Converter taken off the binding on focus gain and put back on focus loss, so the
        /// focus-gain handler must run first.
        /// </summary>
        private IValueConverter _sourceConverter;
        /// <summary>
        /// Quiet period in milliseconds, read once per instance from the resource reader.
        /// </summary>
        private Int32 _millisecondsChangeDelay = Singletons.ResourceReader.ReadInt32(34920);
        #region Constructors
        public TrackableTextBox()
        {
            InitializeComponent();
            this.LostFocus += new RoutedEventHandler(this.TrackableTextBox_LostFocus);
            this.TextChanged += new TextChangedEventHandler(this.TrackableTextBox_TextChanged);
            this.KeyDown += new KeyEventHandler(this.TrackableTextBox_KeyDown);
            this.GotFocus += new RoutedEventHandler(this.TrackableTextBox_GotFocus);
        }
        #endregion
        #region Properties
        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }
        #endregion
        #region Event Handlers
        private void TrackableTextBox_KeyDown(Object sender, KeyEventArgs e)
        {
            // Escape writes the current text to the source at once rather than waiting for the
            // debounce or focus loss.
            if (e.Key == Key.Escape)
            {
                var binding = this.GetBindingExpression(TextBox.TextProperty);
                if (binding != null)
                {
                    binding.UpdateSource();
                }
            }
        }

        private void TrackableTextBox_TextChanged(Object sender, TextChangedEventArgs e)
        {
            // Changes raised before initialization finishes start no debounce.
            if (!this.IsInitialized)
            {
                return;
            }
            // Only the first change of a burst starts a task; later changes only move the
            // timestamp, which lengthens the wait.
            if (this._dateChangedTask == null)
            {
                this._lastChangeDateTime = DateTime.Now;
                this._dateChangedTask = Task.Run(() =>
                {
                    // Example: with a 500 ms delay and changes at 0 ms and 300 ms, the loop exits
                    // at the first check at or after 800 ms.
                    while ((DateTime.Now - this._lastChangeDateTime).TotalMilliseconds < this._millisecondsChangeDelay)
                    {
                        Thread.Sleep(Singletons.ResourceReader.ReadInt32(34912));
                    }
                    // Binding expressions belong to the UI thread, so the push runs through the
                    // dispatcher and the task waits for it.
                    Object task = this.Dispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        var binding = this.GetBindingExpression(TextBox.TextProperty);
                        if (binding != null)
                        {
                            binding.UpdateSource();
                        }
                    }));
                    this._dateChangedTask = null;
                });
            }
            else
            {
                this._lastChangeDateTime = DateTime.Now;
            }

        }

        private void TrackableTextBox_GotFocus(Object sender, RoutedEventArgs e)
        {
            BindingExpression be = this.GetBindingExpression(TextBox.TextProperty);
            if (be == null) { return; }
            // Captures the displayed text first, because clearing the binding resets Text.
            String str = (String)this.GetValue(TextBox.TextProperty);
            BindingOperations.ClearBinding(this, TextBox.TextProperty);
            Binding binding = be.ParentBinding;
            Binding bin = new Binding();
            bin.Path = binding.Path;
            CopySource(binding, bin);
            // The converter is stored, not copied, so while editing the raw text reaches the
            // source without it.
            this._sourceConverter = binding.Converter;
            bin.ConverterParameter = binding.ConverterParameter;
            bin.ConverterCulture = binding.ConverterCulture;
            bin.Mode = BindingMode.TwoWay;
            bin.NotifyOnValidationError = binding.NotifyOnValidationError;
            if (binding.TargetNullValue != null)
            {
                bin.TargetNullValue = binding.TargetNullValue;
            }
            if (binding.StringFormat != null)
            {
                bin.StringFormat = binding.StringFormat;
            }
            if (binding.UpdateSourceExceptionFilter != null)
            {
                bin.UpdateSourceExceptionFilter = binding.UpdateSourceExceptionFilter;
            }
            // The lost-focus trigger stops writes on every keystroke; the debounce and Escape
            // handlers push explicitly.
            bin.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            foreach (ValidationRule rule in binding.ValidationRules)
            {
                bin.ValidationRules.Add(rule);
            }
            // If the new binding cannot produce a value, the box still shows the text it had
            // before focus.
            bin.FallbackValue = str;
            BindingExpressionBase bOld = BindingOperations.SetBinding(this, TrackableTextBox.TextProperty, bin);
        }

        private void TrackableTextBox_LostFocus(Object sender, RoutedEventArgs e)
        {
            BindingExpression be = this.GetBindingExpression(TextBox.TextProperty);
            if (be == null) { return; }
            // Writes the edit through the editing binding before that binding is replaced.
            be.UpdateSource();
            String str = (String)this.GetValue(TextBox.TextProperty);
            Binding bin = new Binding();
            bin.Path = be.ParentBinding.Path;
            CopySource(be.ParentBinding, bin);
            bin.Converter = _sourceConverter;
            bin.ConverterParameter = be.ParentBinding.ConverterParameter;
            bin.ConverterCulture = be.ParentBinding.ConverterCulture;
            bin.Mode = BindingMode.TwoWay;
            bin.NotifyOnValidationError = be.ParentBinding.NotifyOnValidationError;
            if (be.ParentBinding.TargetNullValue != null)
            {
                bin.TargetNullValue = be.ParentBinding.TargetNullValue;
            }
            if (be.ParentBinding.StringFormat != null)
            {
                bin.StringFormat = be.ParentBinding.StringFormat;
            }
            if (be.ParentBinding.UpdateSourceExceptionFilter != null)
            {
                bin.UpdateSourceExceptionFilter = be.ParentBinding.UpdateSourceExceptionFilter;
            }
            bin.UpdateSourceTrigger = UpdateSourceTrigger.LostFocus;
            foreach (ValidationRule rule in be.ParentBinding.ValidationRules)
            {
                bin.ValidationRules.Add(rule);
            }
            BindingExpressionBase bOld = BindingOperations.SetBinding(this, TrackableTextBox.TextProperty, bin);
            // Reapplies the captured text after the rebind; UpdateTarget then reloads Text from
            // the source through the restored converter.
            this.SetValue(TextBox.TextProperty, str);
            be = this.GetBindingExpression(TextBox.TextProperty);
            if (be != null)
            {
                be.UpdateTarget();
            }
        }
        /// <summary>
        /// Copies only the first of Source, ElementName and RelativeSource that is set, since a
        /// Binding accepts just one; with none set, the copy resolves against the DataContext.
        /// </summary>
        private static void CopySource(Binding from, Binding to)
        {
            if (from.Source != null) { to.Source = from.Source; }
            else if (from.ElementName != null) { to.ElementName = from.ElementName; }
            else if (from.RelativeSource != null) { to.RelativeSource = from.RelativeSource; }
        }
        private void TrackableTextBox_OnGotKeyboardFocus(Object _Sender, KeyboardFocusChangedEventArgs _E)
        {
            TextBox _EditTextbox = _E.OriginalSource as TextBox;
            // Selects all text of the box that received keyboard focus.
            if (_EditTextbox != null) { _EditTextbox.SelectAll(); }
        }
        private void TrackableTextBox_OnPreviewMouseLeftButtonDown(Object _Sender, MouseButtonEventArgs _E)
        {
            TextBox _EditTextbox = _Sender as TextBox;
            if (_EditTextbox != null)
            {
                if (_EditTextbox.IsFocused == false)
                {
                    // A click into an unfocused box on a target of this type name is marked
                    // handled and the box is focused directly, so normal mouse-down handling does
                    // not place the caret over the selection.
                    if (_E.OriginalSource.GetType().Name == CLICKTARGETTYPENAME)
                    {
                        _E.Handled = true;
                        Boolean focused = _EditTextbox.Focus();
                    }
                }
            }

        }
        #endregion
    }
}
