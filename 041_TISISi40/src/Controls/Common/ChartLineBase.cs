/*
 * Abstract base for user controls that need only a bindable DateRange dependency property, plus a
 * PropertyChanged event that derived classes raise through OnPropertyChanged.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.Utilities;

namespace TISIS.i40.Controls.Common
{
    using DateRange = TISIS.i40.Utilities.DateRange;

    public abstract class ChartLineBase : UserControl, INotifyPropertyChanged
    {
        #region CTor

        protected ChartLineBase()
        {
        }

        #endregion CTor

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region DependencyProperties

        /// <summary>
        /// The metadata has no change callback or layout flags, so a new range triggers nothing
        /// here. Derived controls pick it up through their own bindings or callbacks.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange",
                typeof(DateRange),
                typeof(ChartLineBase),
                new FrameworkPropertyMetadata());

        public DateRange DateRange
        {
            get { return (DateRange)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        #endregion
    }
}
