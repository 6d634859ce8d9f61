/*
 * Machine diagnostics control that holds the currently selected axis and spindle diagnostic
 * records as properties that raise change notifications. Each setter stores the value and raises
 * PropertyChanged under the property's own name. Every time the control loads, it switches its tab
 * control back to the first tab. MainView looks up the enclosing MonitorMainView through a static
 * helper each time it is read.
 */
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using SolroTro.ServiceInterface.DataModel;
using SolroTro.ServiceInterface.DataModel.Diagnostic;

namespace Obnotec.TISIS.Views.MonitorView.Diagnostics
{
    /// <summary>
    /// Interaction logic for MachineDiagnosticView.xaml
    /// </summary>
    public partial class MachineDiagnosticView : UserControl, INotifyPropertyChanged
    {
        #region Members
        private AxisDiagnostic m_SelectedAxis;

        private SpindleDiagnostic m_SelectedSpindle;
        #endregion

        #region Constructor
        public MachineDiagnosticView()
        {
            InitializeComponent();

            // Loaded can fire again when the control is re-added to the visual tree, so the tab
            // reset repeats each time.
            Loaded += MachineDiagnosticView_Loaded;
        }
        #endregion

        #region Methods
        private void MachineDiagnosticView_Loaded(object sender, RoutedEventArgs e)
        {
            // Index 0 selects the first tab.
            DiagnosticTabs.SelectedIndex = 0;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Evaluated on every read and never cached.
        /// </summary>
        public MonitorMainView MainView => MonitorMainView.GetMainView(this);

        public AxisDiagnostic SelectedAxis
        {
            set
            {
                m_SelectedAxis = value;
                // CallerMemberName supplies "SelectedAxis". There is no equality check, so
                // assigning the same object still raises the event.
                OnPropertyChanged();
            }
            get => m_SelectedAxis;
        }

        public SpindleDiagnostic SelectedSpindle
        {
            set
            {
                m_SelectedSpindle = value;
                OnPropertyChanged();
            }
            get => m_SelectedSpindle;
        }
        #endregion

        #region PropertyChanged Event
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
