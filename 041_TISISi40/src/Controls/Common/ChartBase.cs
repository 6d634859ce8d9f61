/*
 * Abstract base for chart user controls that holds the selected machine, the row layout values and
 * the visible date range as dependency properties, and turns a mouse double-click into a zoom
 * request. The horizontal position of a double-click maps to a point in time within DateRange.
 * ZoomIn then passes that time to the shared ZoomIn command if the command can run. Subclasses can
 * override ZoomIn to handle the chosen time in another way.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TISIS.i40.Commands;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.Common
{
    using DateRange = TISIS.i40.Utilities.DateRange;

    public abstract class ChartBase : UserControl, INotifyPropertyChanged
    {
        #region CTor

        protected ChartBase()
        {
            // Subscribing in the base constructor gives derived charts double-click zooming
            // without further wiring.
            MouseDoubleClick += OnMouseDoubleClick;
        }

        #endregion CTor

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        /// <summary>
        /// It first asks the command whether it can run, passing null for both parameter and
        /// target, and returns without action if it cannot. Otherwise the chosen time becomes the
        /// command parameter.
        /// </summary>
        protected virtual void ZoomIn(DateTime _DateTime)
        {
            if (!Commands.Commands.ZoomIn.CanExecute(null, null))
            {
                return;
            }

            Commands.Commands.ZoomIn.Execute(_DateTime, null);
        }

        /// <summary>
        /// Maps the click's X position linearly onto DateRange. With ActualWidth 400, a click at X
        /// 100 gives 0.25, so over an 8 hour range the zoom time is StartDate plus 2 hours.
        /// DateRange here is the instance property, not the type alias.
        /// </summary>
        private void OnMouseDoubleClick(object _Sender, MouseButtonEventArgs _MouseButtonEventArgs)
        {
            Point p = _MouseButtonEventArgs.GetPosition(this);
            var percentage = p.X / this.ActualWidth;
            var timepsan = DateRange.EndDate - DateRange.StartDate;
            var dateTime = DateRange.StartDate.AddMilliseconds(timepsan.TotalMilliseconds * percentage);
            ZoomIn(dateTime);
        }

        #region DependencyProperties

        public static readonly DependencyProperty SelectedMachineProperty =
            DependencyProperty.Register("SelectedMachine",
                typeof(MachineViewModel),
                typeof(ChartBase));

        public MachineViewModel SelectedMachine
        {
            get { return (MachineViewModel)GetValue(SelectedMachineProperty); }
            set { SetValue(SelectedMachineProperty, value); }
        }

        /// <summary>
        /// By default rows are 20 device-independent units high, with 10 units of margin above and
        /// below and none at the sides.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.Register("RowHeight",
                typeof(double),
                typeof(ChartBase),
                new PropertyMetadata(20d));

        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        public static readonly DependencyProperty RowMarginProperty =
            DependencyProperty.Register("RowMargin",
                typeof(Thickness),
                typeof(ChartBase),
                new PropertyMetadata(
                    new Thickness(0, 10, 0, 10)));

        public Thickness RowMargin
        {
            get { return (Thickness)GetValue(RowMarginProperty); }
            set { SetValue(RowMarginProperty, value); }
        }

        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange",
                typeof(DateRange),
                typeof(ChartBase),
                new FrameworkPropertyMetadata());

        public DateRange DateRange
        {
            get { return (DateRange)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        #endregion
    }
}
