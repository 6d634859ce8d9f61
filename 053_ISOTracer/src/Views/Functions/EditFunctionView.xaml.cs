/*
 * Edits a single function object and turns the DecimalPoint dependency property into a composite
 * format string that bindings can use to show numbers. Setting DecimalPoint runs a static callback
 * that rebuilds StringFormat, which raises PropertyChanged so bindings update; the constructor
 * seeds the same text that the default of 2 would produce.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using ISOTracer.Functions;

namespace ISOTracer.Views.Functions
{
    /// <summary>
    ///     Logique d'interaction pour EditFunctionView.xaml
    /// </summary>
    internal partial class EditFunctionView : UserControl, INotifyPropertyChanged
    {
        #region MEMBRES
        #region Attributs

        /// <summary>
        /// Holds the composite format text, such as "{0:F2}"; it is only changed through
        /// StringFormat so that each change is announced.
        /// </summary>
        private string m_StringFormat;

        #endregion

        #region Évènementiels

        /// <summary>
        /// WPF calls this after DecimalPoint changes, and the cast guards against being handed
        /// another object type. Example: a new value of 3 gives "{0:F3}", which shows three
        /// decimals.
        /// </summary>
        private static void DecimalPointPropertyChangedCallback(DependencyObject _D,
            DependencyPropertyChangedEventArgs _E)
        {
            var view = _D as EditFunctionView;

            if (view != null)
            {
                view.StringFormat = "{0:F" + _E.NewValue + "}";
            }
        }

        #endregion
        #endregion

        #region CONSTRUCTEURS

        public EditFunctionView()
        {
            InitializeComponent();

            // Set by hand because the callback only runs on a change, and the default of 2 never
            // triggers it.
            StringFormat = "{0:F2}";
        }

        #endregion

        #region DEPENDENCY PROPERTIES

        public static readonly DependencyProperty FunctionProperty =
            DependencyProperty.Register(nameof(Function), typeof (FunctionBase), typeof (EditFunctionView));

        /// <summary>
        /// Typed as byte, so a negative digit count cannot be set; the default of 2 matches the
        /// format the constructor sets.
        /// </summary>
        public static readonly DependencyProperty DecimalPointProperty =
            DependencyProperty.Register(nameof(DecimalPoint), typeof (byte), typeof (EditFunctionView),
                new PropertyMetadata((byte) 2, DecimalPointPropertyChangedCallback));

        #endregion

        #region PROPRIETES

        public FunctionBase Function
        {
            get { return (FunctionBase) GetValue(FunctionProperty); }
            set { SetValue(FunctionProperty, value); }
        }

        public byte DecimalPoint
        {
            get { return (byte) GetValue(DecimalPointProperty); }
            set { SetValue(DecimalPointProperty, value); }
        }

        public string StringFormat
        {
            get { return m_StringFormat; }
            set
            {
                m_StringFormat = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Implémentation de l'interface INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
