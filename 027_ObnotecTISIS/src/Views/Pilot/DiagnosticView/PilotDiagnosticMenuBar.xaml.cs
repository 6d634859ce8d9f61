/*
 * A diagnostic menu bar control that keeps a MainViewModel in a dependency property and binds its
 * XAML against itself. PilotDiagnosticView creates one each time its menu bar is read.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.Pilot.DiagnosticView
{
    public partial class PilotDiagnosticMenuBar : UserControl
    {
        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }
        /// <summary>
        /// The default is null until a caller assigns the view model, and bindings on this property
        /// are two-way unless they say otherwise.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            "MainViewModel",
            typeof(MainViewModel),
            typeof(PilotDiagnosticMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public PilotDiagnosticMenuBar()
        {
            InitializeComponent();
           // Self data context lets the XAML paths start at this control.
           DataContext = this;
        }
    }
}
