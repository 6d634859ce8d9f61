/*
 * A TextBox that writes its typed text to the binding source only on Return, on losing focus, or
 * once typing has paused for 500 ms. On focus gain it swaps the Text binding for a OneWayToSource
 * copy with an Explicit trigger and a BlockingConverter, keeping the path, source, culture, format
 * and validation rules, and it saves the original converter. On focus loss it flushes the text,
 * restores a TwoWay copy with the saved converter and reloads the display. Text changes start one
 * waiting task on the thread pool, and that task pushes the update back onto the UI thread through
 * the Dispatcher.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Obnotec.TISISDiff.Converters;

namespace Obnotec.TISISDiff.Controls
{
    /// <summary>
    /// Logique d'interaction pour TrackableTextBox.xaml
    /// </summary>
    public partial class TrackableTextBox : TextBox
    {
        #region staticElements
        /// <summary>
        /// Registered with an empty-string default and binds two-way by default.
        /// </summary>
        public static readonly DependencyProperty DefaultTextProperty = DependencyProperty.Register("DefaultText", typeof(string), typeof(TrackableTextBox),
            new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion

        #region instanceElements

        /// <summary>
        /// The pending pause-detection task, or null when no wait is running. The task itself sets
        /// this back to null after it has updated the source.
        /// </summary>
        private Task UpdateSourcePropertyTask;
        /// <summary>
        /// Time of the latest text change. The waiting task compares it with the current time, so
        /// each new change pushes the automatic update further back.
        /// </summary>
        private DateTime LastModificationDate;
        private IValueConverter Converter;
        /// <summary>
        /// Quiet period before an automatic update. For example, changes at t=100 ms and t=300 ms
        /// give one update at about t=800 ms, checked in 20 ms steps.
        /// </summary>
        int _Timeout = 500; // milliseconds
        #endregion
        #region propertyManagement

        public string DefaultText
        {
            get { return (string)GetValue(DefaultTextProperty); }
            set { SetValue(DefaultTextProperty, value); }
        }


        #endregion
        #region constructors
        public TrackableTextBox()
        {
            InitializeComponent();
            LostFocus += new RoutedEventHandler(this.TrackableTextBoxLostFocus);
            TextChanged += new TextChangedEventHandler(this.TrackableTextBoxTextChanged);
            KeyDown += new KeyEventHandler(this.TrackableTextBoxKeyDown);
            GotFocus += new RoutedEventHandler(this.TrackableTextBoxGotFocus);
        }
        #endregion
        
        private void TrackableTextBoxKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Return forces an immediate write through whichever Text binding is current; while
            // focused, that is the OneWayToSource copy.
            if (_E.Key == Key.Return)
            {
                GetBindingExpression(TextBox.TextProperty).UpdateSource();
            }
        }

        private void TrackableTextBoxTextChanged(object _Sender, TextChangedEventArgs _E)
        {
            // Only the first change starts a task. Later changes just refresh the timestamp, so a
            // burst of typing produces a single update.
            if (UpdateSourcePropertyTask == null)
            {
                LastModificationDate = DateTime.Now;
                UpdateSourcePropertyTask = new Task(InvokeUpdateSourceProperty);
                // start the waiting task
                UpdateSourcePropertyTask.Start();
            }
            else
            {
                LastModificationDate = DateTime.Now;
            }
        }

        private void TrackableTextBoxGotFocus(object _Sender, RoutedEventArgs _E)
        {
            // Requires Text to be bound, because every property of the new binding is copied from
            // this expression's parent binding.
            BindingExpression bindingExpression = GetBindingExpression(TextProperty);
            // The displayed text is read before the binding is cleared, then used as FallbackValue
            // so the box keeps showing it.
            String text = (String)GetValue(TextProperty);
            BindingOperations.ClearBinding(this, TextBox.TextProperty);
            Binding b = new Binding
            {
                Path = bindingExpression.ParentBinding.Path,
            };
            // The original converter is saved here so that focus loss can restore it.
            Converter = bindingExpression.ParentBinding.Converter;
            b.Converter = new BlockingConverter();
            b.ConverterCulture = bindingExpression.ParentBinding.ConverterCulture;
            b.ConverterParameter = bindingExpression.ParentBinding.ConverterParameter;
            // OneWayToSource keeps the source from overwriting the text while the user edits.
            b.Mode = BindingMode.OneWayToSource;
            b.StringFormat = bindingExpression.ParentBinding.StringFormat;
            if (bindingExpression.ParentBinding.ElementName != null)
            {
                b.ElementName = bindingExpression.ParentBinding.ElementName;
            }
            if (bindingExpression.ParentBinding.RelativeSource != null)
            {
                b.RelativeSource = bindingExpression.ParentBinding.RelativeSource;
            }
            if (bindingExpression.ParentBinding.Source != null)
            {
                b.Source = bindingExpression.ParentBinding.Source;
            }
            // With an Explicit trigger, the source changes only on UpdateSource calls: Return, the
            // pause timer and focus loss.
            b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            foreach (ValidationRule validationRule in bindingExpression.ParentBinding.ValidationRules)
            {
                b.ValidationRules.Add(validationRule);
            }
            b.FallbackValue = text;
            SetBinding(TextBox.TextProperty, b);
        }

        private void TrackableTextBoxLostFocus(object _Sender, RoutedEventArgs _E)
        {
            // Valide la saisie « en force »
            BindingExpression bindingExpression = GetBindingExpression(TextBox.TextProperty);
            // Commits the edit through the editing binding before that binding is replaced.
            bindingExpression.UpdateSource();
            // stocke le contenu avant de remplacer les bindings (ce sera utile)
            String text = (String)GetValue(TextProperty);
            // reconstruit un nouveau binding, en mode « pas d'écriture »
            Binding b = new Binding();
            b.Path = bindingExpression.ParentBinding.Path;
            b.Converter = Converter;
            b.ConverterCulture = bindingExpression.ParentBinding.ConverterCulture;
            b.ConverterParameter = bindingExpression.ParentBinding.ConverterParameter;
            b.Mode = BindingMode.TwoWay;
            b.StringFormat = bindingExpression.ParentBinding.StringFormat;
            if (bindingExpression.ParentBinding.ElementName != null)
            {
                b.ElementName = bindingExpression.ParentBinding.ElementName;
            }
            if (bindingExpression.ParentBinding.RelativeSource != null)
            {
                b.RelativeSource = bindingExpression.ParentBinding.RelativeSource;
            }
            if (bindingExpression.ParentBinding.Source != null)
            {
                b.Source = bindingExpression.ParentBinding.Source;
            }
            b.UpdateSourceTrigger = UpdateSourceTrigger.Explicit;
            foreach (ValidationRule validationRule in bindingExpression.ParentBinding.ValidationRules)
            {
                b.ValidationRules.Add(validationRule);
            }
            // applique le binding, restaure le texte affiché, puis met à jour la cible
            SetBinding(TextBox.TextProperty, b);
            // The saved text is set again after rebinding, then UpdateTarget reloads the value
            // from the source through the restored converter.
            SetValue(TextBox.TextProperty, text);
            bindingExpression = GetBindingExpression(TextBox.TextProperty);
            bindingExpression.UpdateTarget();
        }

        /// <summary>
        /// Runs on the thread pool and polls every 20 ms until no change is newer than _Timeout.
        /// </summary>
        private void InvokeUpdateSourceProperty()
        {
            while ((DateTime.Now - LastModificationDate).TotalMilliseconds < _Timeout)
            {
                Thread.Sleep(20);
            }
            // Blocks until UpdateSourceProperty has run on the UI thread at Background priority,
            // because binding expressions belong to that thread.
            object result = Dispatcher.Invoke(DispatcherPriority.Background, new Action(UpdateSourceProperty));
            // Clearing the task lets the next text change start a fresh wait.
            UpdateSourcePropertyTask = null;
        }

        private void UpdateSourceProperty()
        {
            GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
