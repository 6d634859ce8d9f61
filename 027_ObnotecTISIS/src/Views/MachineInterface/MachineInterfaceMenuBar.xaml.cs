/*
 * Menu bar control for the machine tab that exposes the main view model as a dependency property
 * and binds its XAML against itself. The property binds two-way by default. The constructor points
 * DataContext at the control after building the XAML.
 */
using System.Windows;
using System.Windows.Controls;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using TISIS.Common.ViewModel;
using Obnotec.TISIS.Views;
using Obnotec.TISIS.Controls.MachineInterface;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.Service.Client;
using WindowsHelper;

namespace Obnotec.TISIS.Views.MachineInterface
{
    /// <summary>
    /// Interaktionslogik für MachineInterfaceMenuBar.xaml
    /// </summary>
    public partial class MachineInterfaceMenuBar : UserControl
    {
        //============================================================
        // <T>Hauptansichtsmodell</T>
        //============================================================		
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(MachineInterfaceMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        /// <summary>
        /// Bindings and styles write the dependency property directly without calling this wrapper,
        /// so any logic added to the setter would be skipped. Keep both accessors limited to
        /// GetValue and SetValue.
        /// </summary>
        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)GetValue(MainViewModelProperty);
            }
            set
            {
                SetValue(MainViewModelProperty, value);
            }
        }
        //============================================================
        // <T>Konstruktor.</T>
        //============================================================		
        public MachineInterfaceMenuBar()
        {
            InitializeComponent();
            DataContext = this;
        }        
    }
}
