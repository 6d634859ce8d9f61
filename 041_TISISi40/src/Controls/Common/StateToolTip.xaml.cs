/*
 * Tooltip content for a machine state: four dependency properties carry the header text, the
 * state, an info text and a work order id, each of which can be set by binding. No logic runs in
 * code beyond InitializeComponent; the properties only store values and supply defaults.
 */
using System.Windows;
using System.Windows.Controls;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Controls.Common
{
    /// <summary>
    /// Interaktionslogik für StateToolTip.xaml
    /// </summary>
    public partial class StateToolTip : UserControl
    {
        #region Constructors

        public StateToolTip()
        {
            InitializeComponent();
        }

        #endregion

        #region Dependency Properties

        /// <summary>
        /// Shows the text 0.0% until a value is set.
        /// </summary>
        public static readonly DependencyProperty HeaderInformationProperty = DependencyProperty.Register(
            nameof(HeaderInformation),
            typeof(string),
            typeof(StateToolTip),
            new PropertyMetadata("0.0%"));

        public string HeaderInformation
        {
            get { return (string) GetValue(HeaderInformationProperty); }
            // SetValue through the registered property keeps bindings and styles working; extra
            // logic put in this setter would be skipped when a binding sets the value, because WPF
            // writes the dependency property directly.
            set { SetValue(HeaderInformationProperty, value); }
        }

        /// <summary>
        /// Unknow is the default until a state is bound.
        /// </summary>
        public static readonly DependencyProperty StateProperty = DependencyProperty.Register(
            nameof(State),
            typeof(EnumMachineState),
            typeof(StateToolTip),
            new PropertyMetadata(EnumMachineState.Unknow));

        public EnumMachineState State
        {
            get { return (EnumMachineState) GetValue(StateProperty); }
            set { SetValue(StateProperty, value); }
        }

        /// <summary>
        /// Info and WorkOrderId default to empty strings, not null.
        /// </summary>
        public static readonly DependencyProperty InfoProperty = DependencyProperty.Register(
            nameof(Info),
            typeof(string),
            typeof(StateToolTip),
            new PropertyMetadata(""));

        public string Info
        {
            get { return (string)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        public static readonly DependencyProperty WorkOrderIdProperty = DependencyProperty.Register(
            nameof(WorkOrderId),
            typeof(string),
            typeof(StateToolTip),
            new PropertyMetadata(""));

        public string WorkOrderId
        {
            get { return (string) GetValue(WorkOrderIdProperty); }
            set { SetValue(WorkOrderIdProperty, value); }
        }

        #endregion
    }
}
