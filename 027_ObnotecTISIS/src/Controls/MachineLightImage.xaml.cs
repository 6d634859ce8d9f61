/*
 * Re-announces each change of the control's data context as a bubbling routed event, so ancestor
 * elements can react to it, and exposes a light status property for bindings. The constructor
 * hooks the framework's DataContextChanged notification, and that handler builds and raises the
 * routed event.
 */
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Controls
{
    /// <summary>
    /// Interaction logic for MachineLightImage.xaml
    /// </summary>
    public partial class MachineLightImage : UserControl
    {
        public static readonly RoutedEvent OnDataContextChangedEvent = EventManager.RegisterRoutedEvent("OnDataContextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(MachineLightImage));
        /// <summary>
        /// Until a binding or setter supplies a value, the status reads Error_CantSendData.
        /// BindsTwoWayByDefault makes a binding with no explicit Mode write changes back to its
        /// source.
        /// </summary>
        public static readonly DependencyProperty LightStatusProperty = DependencyProperty.Register("LightStatus", typeof(EnumLightStatus), typeof(MachineLightImage), new FrameworkPropertyMetadata(EnumLightStatus.Error_CantSendData, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));


        private void MachineLightImage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            
            DataContextChangedEventOccurred();
        }

        // Custom Event
        public event RoutedEventHandler OnDataContextChanged
        {
            // Handlers go into the element's routed-event store instead of a delegate field, so
            // RaiseEvent reaches them and the event keeps bubbling to ancestors.
            add { AddHandler(OnDataContextChangedEvent, value); }
            remove { RemoveHandler(OnDataContextChangedEvent, value); }
        }

        void DataContextChangedEventOccurred()
        {
            RoutedEventArgs newEventArgs = new RoutedEventArgs(OnDataContextChangedEvent);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Intensité de la lumiere dans la machine
        /// </summary>
        public EnumLightStatus LightStatus
        {
            get { return (EnumLightStatus)GetValue(LightStatusProperty); }
            set { SetValue(LightStatusProperty, value); }
        }

        public MachineLightImage()
        {
            InitializeComponent();
            // Without this subscription the OnDataContextChanged routed event would never be
            // raised.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(MachineLightImage_DataContextChanged);
        }
    }
}
