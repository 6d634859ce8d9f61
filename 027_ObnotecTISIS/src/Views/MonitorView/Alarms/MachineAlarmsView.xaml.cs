/*
 * Code-behind for a user control whose DataContext is a TRIMachine and whose help buttons each
 * carry an Alarm as their DataContext. On a click, it builds a help tag from the localized
 * "MarkText" prefix plus the alarm ID. If the loaded help data has that tag, it opens the related
 * help. Otherwise it shows an information message. A MainViewModel can be bound in through a
 * dependency property.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Help;
using Obnotec.TISIS.Monitoring;


namespace Obnotec.TISIS.Views.MonitorView.Alarms
{
    /// <summary>
    /// Interaction logic for MachineAlarmsView.xaml
    /// </summary>
    public partial class MachineAlarmsView : UserControl
    {
        public MachineAlarmsView()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty MainViewModelProperty =
             DependencyProperty.Register("MainViewModel", typeof(MainViewModel),
             typeof(MachineAlarmsView), new FrameworkPropertyMetadata(null));

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        public TRIMachine Machine
        {
            // A direct cast, so this throws if DataContext holds a non-TRIMachine object; a null
            // DataContext returns null.
            get { return (TRIMachine) DataContext; }
        }

        private void ButtonShowAlarmHelp_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // A button whose DataContext is not an Alarm makes the handler do nothing.
            SolroTro.ServiceInterface.DataModel.Alarm alarm = ((Button)_Sender).DataContext as SolroTro.ServiceInterface.DataModel.Alarm;
            if (alarm != null)
            {
                var xmlTag = Obnotec.TISIS.Localization.LocalizationManager.GetString("MarkText") + alarm.ID;
                // -1 means the tag is absent from HelpHelper.Instance.HelpData, so help is opened
                // only for tags known to exist.
                if (HelpHelper.GetXmlOrTextIndexFromXmlTag(HelpHelper.Instance.HelpData, xmlTag) != -1)
                {
                    HelpHelper.ShowHelp(this, EnumHelpType.RelatedToTag, xmlTag);
                }
                else
                {
                    // Owning the box by the containing window keeps it in front of that window.
                    MessageBoxResult result = MessageBox.Show(Window.GetWindow(this), Localization.LocalizationManager.GetString("NoAvailableHelpText", true),
                        "", MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }
    }
}
