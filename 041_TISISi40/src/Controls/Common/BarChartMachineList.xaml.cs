/*
 * A markup-backed user control that exposes a selected machine, a row height and a row margin as
 * dependency properties for bindings. It also offers a PropertyChanged event for plain CLR state,
 * although every value declared here lives in the dependency property system, which reports its
 * own changes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.Common
{
    /// <summary>
    /// Interaction logic for BarChartMachineList.xaml
    /// </summary>
    public partial class BarChartMachineList : UserControl, INotifyPropertyChanged
    {
        #region CTor

        public BarChartMachineList()
        {
            InitializeComponent();
        }

        #endregion CTor

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// With no argument, CallerMemberName fills in the caller's member name, so a property
        /// setter can call OnPropertyChanged() and listeners receive that property's name.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        private static void OnRowHeightPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
        }

        private static void OnRowMarginPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
        }

        #region DependencyProperties

        /// <summary>
        /// No default is given, so SelectedMachine is null until it is bound or set.
        /// </summary>
        public static readonly DependencyProperty SelectedMachineProperty =
            DependencyProperty.Register("SelectedMachine",
                typeof(MachineViewModel),
                typeof(BarChartMachineList));

        public MachineViewModel SelectedMachine
        {
            get { return (MachineViewModel)GetValue(SelectedMachineProperty); }
            set { SetValue(SelectedMachineProperty, value); }
        }

        /// <summary>
        /// The metadata passes only a change callback, so RowHeight defaults to 0 rather than the
        /// 20 that ChartBase and ChartControlBase register.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.Register("RowHeight",
                typeof(double),
                typeof(BarChartMachineList),
                new PropertyMetadata(OnRowHeightPropertyChanged));

        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }


        /// <summary>
        /// In the same way, RowMargin defaults to a Thickness of zero on every side, not the margin
        /// of 10 above and below that the chart bases use.
        /// </summary>
        public static readonly DependencyProperty RowMarginProperty =
            DependencyProperty.Register("RowMargin",
                typeof (Thickness),
                typeof (BarChartMachineList),
                new PropertyMetadata(OnRowMarginPropertyChanged));

        public Thickness RowMargin
        {
            get { return (Thickness) GetValue(RowMarginProperty); }
            set { SetValue(RowMarginProperty, value); }
        }

        #endregion
    }
}
