/*
 * A WPF user control that holds a light status as a bindable dependency property and turns each
 * change of its data context into a routed event. Listeners attach to that event through the event
 * wrapper.
 */
using Singletons;
using System.Windows;
using System.Windows.Controls;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Common.Controls
{
    public partial class MachineLightImage : UserControl
    {
        public static readonly RoutedEvent OnDataContextChangedEvent;

        public static readonly DependencyProperty LightStatusProperty;

        /// <summary>
        /// The accessors go through AddHandler and RemoveHandler, so handlers are stored by the
        /// routed event system rather than in a delegate field.
        /// </summary>
        public event RoutedEventHandler OnDataContextChanged
        {
            add
            {
                AddHandler(OnDataContextChangedEvent, value);
            }
            remove
            {
                RemoveHandler(OnDataContextChangedEvent, value);
            }
        }

        /// <summary>
        /// GetValue and SetValue let bindings and styles drive the value, and the registered
        /// default applies until then.
        /// </summary>
        public EnumLightStatus LightStatus
        {
            get
            {
                return (EnumLightStatus)GetValue(LightStatusProperty);
            }
            set
            {
                SetValue(LightStatusProperty, value);
            }
        }

        /// <summary>
        /// Event name, routing strategy, default status and metadata options all come from resource
        /// lookups.
        /// </summary>
        static MachineLightImage()
        {
            OnDataContextChangedEvent = EventManager.RegisterRoutedEvent(StringTable.ReadString(19381), (RoutingStrategy)BinaryResource.ReadInt32(7028), typeof(RoutedEventHandler), typeof(MachineLightImage));
            LightStatusProperty = DependencyProperty.Register(StringTable.ReadString(19422), typeof(EnumLightStatus), typeof(MachineLightImage), new FrameworkPropertyMetadata((EnumLightStatus)BinaryResource.ReadInt32(7032), (FrameworkPropertyMetadataOptions)BinaryResource.ReadInt32(7036)));
        }

        public MachineLightImage()
        {
            InitializeComponent();
            // Context changes made before this subscription, including any during
            // InitializeComponent, are not relayed.
            DataContextChanged += MachineLightImage_DataContextChanged;
        }

        private void MachineLightImage_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            RaiseDataContextChangedEvent();
        }

        private void RaiseDataContextChangedEvent()
        {
            // The arguments carry no old or new context, so handlers must read DataContext from
            // the control.
            RoutedEventArgs e = new RoutedEventArgs(OnDataContextChangedEvent);
            RaiseEvent(e);
        }
    }
}
