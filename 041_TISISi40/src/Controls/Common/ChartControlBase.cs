/*
 * Abstract base for chart user controls that holds the selected machine, the row height and
 * margin, the grid settings and the visible date range as dependency properties, for derived
 * charts and their markup to bind. Unlike ChartBase it adds GridSettings and has no mouse handling
 * of its own, so it starts no zooming itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.i40.Controls.Grid.Model;
using TISIS.i40.Utilities;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Controls.Common
{
    using DateRange = TISIS.i40.Utilities.DateRange;

    public abstract class ChartControlBase : UserControl, INotifyPropertyChanged
    {
        #region CTor

        protected ChartControlBase()
        {
        }

        #endregion CTor

        #region PropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no argument is passed, CallerMemberName supplies the calling member's name, so a
        /// setter can raise the notification for itself.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region DependencyProperties

        public static readonly DependencyProperty SelectedMachineProperty =
            DependencyProperty.Register("SelectedMachine",
                typeof(MachineViewModel),
                typeof(ChartControlBase));

        public MachineViewModel SelectedMachine
        {
            get { return (MachineViewModel)GetValue(SelectedMachineProperty); }
            set { SetValue(SelectedMachineProperty, value); }
        }

        /// <summary>
        /// The defaults match ChartBase: rows 20 units high, with 10 units of margin at top and
        /// bottom and none at the sides.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty =
            DependencyProperty.Register("RowHeight",
                typeof(double),
                typeof(ChartControlBase),
                new PropertyMetadata(20d));

        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }

        public static readonly DependencyProperty RowMarginProperty =
            DependencyProperty.Register("RowMargin",
                typeof(Thickness),
                typeof(ChartControlBase),
                new PropertyMetadata(
                    new Thickness(0, 10, 0, 10)));

        public Thickness RowMargin
        {
            get { return (Thickness)GetValue(RowMarginProperty); }
            set { SetValue(RowMarginProperty, value); }
        }

        /// <summary>
        /// It is registered with no metadata, so GridSettings is null until a binding or caller
        /// supplies an IGridSettings.
        /// </summary>
        public static readonly DependencyProperty GridSettingsProperty =
            DependencyProperty.Register("GridSettings",
                typeof(IGridSettings),
                typeof(ChartControlBase));

        public IGridSettings GridSettings
        {
            get { return (IGridSettings)GetValue(GridSettingsProperty); }
            set { SetValue(GridSettingsProperty, value); }
        }

        /// <summary>
        /// FrameworkPropertyMetadata with no arguments carries no change callback and no layout
        /// flags. A new range therefore does not by itself invalidate layout or rendering here.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty =
            DependencyProperty.Register("DateRange",
                typeof(DateRange),
                typeof(ChartControlBase),
                new FrameworkPropertyMetadata());

        public DateRange DateRange
        {
            get { return (DateRange)GetValue(DateRangeProperty); }
            set { SetValue(DateRangeProperty, value); }
        }

        #endregion
    }
}
