/*
 * A user control for the alarms menu bar that holds a MainViewModel in a dependency property and
 * makes itself its own DataContext. Its XAML bindings therefore resolve against this control's
 * properties, and reach the view model through the MainViewModel path.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.Pilot.AlarmView
{
    /// <summary>
    /// Logique d'interaction pour PilotAlarmsMenuBar.xaml
    /// </summary>
    public partial class PilotAlarmsMenuBar : UserControl
    {
        #region Public Properties (Dependency)

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }
        /// <summary>
        /// Registered with a null default. BindsTwoWayByDefault makes a binding on this property
        /// push changes back to its source without stating Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            "MainViewModel", 
            typeof(MainViewModel), 
            typeof(PilotAlarmsMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        #endregion //Public Properties (Dependency)
        #region CTOR
        public PilotAlarmsMenuBar()
        {
            InitializeComponent();
            // Setting DataContext to the control itself means bindings inside it ignore any
            // inherited data context and read this control's own properties.
            DataContext = this;
        }
        #endregion //CTOR
    }
}
