using System.Collections.Generic;
using System.Windows;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Settings.Configuration;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS
{
    /// <summary>The alarms of the local machine as the pilot's alarm view names them.</summary>
    public partial class MainViewModel
    {
        public PilotAlarmsList AlarmsList
        {
            get { return new PilotAlarmsList(LocalMachineMonitor); }
        }
    }

    /// <summary>The alarm list of one machine.</summary>
    public class PilotAlarmsList
    {
        public PilotAlarmsList(TRIMachine _Machine)
        {
            AlarmViewModel = new PilotAlarmViewModel(_Machine);
        }

        public PilotAlarmViewModel AlarmViewModel { get; private set; }
    }

    /// <summary>The alarms the machine last reported (none before its first information).</summary>
    public class PilotAlarmViewModel
    {
        private readonly TRIMachine m_Machine;

        public PilotAlarmViewModel(TRIMachine _Machine)
        {
            m_Machine = _Machine;
        }

        public IList<Alarm> AlarmsList
        {
            get { return m_Machine != null && m_Machine.Infos != null ? m_Machine.Infos.Alarms : null; }
        }
    }

    /// <summary>The main window's content container the pilot views show or hide.</summary>
    public static class MainWindowPilotNames
    {
        extension(MainWindow)
        {
            public static FrameworkElement TreeViewContainer
            {
                get { return (Application.Current.MainWindow as MainWindow).ContentGrid; }
            }
        }
    }

    /// <summary>The pilot home settings: the home section of the settings.</summary>
    public static class PilotHomeSettingsNames
    {
        extension(Settings.Configuration.Settings _Settings)
        {
            public HomeSettings PilotHome => _Settings.Home;
        }

        extension(HomeSettings _Home)
        {
            public bool IsNewsTileMinimized
            {
                get => _Home.NewsTileMinimized;
                set => _Home.NewsTileMinimized = value;
            }

            public bool IsTipsTileMinimized
            {
                get => _Home.TipsAndTricksTileMinimized;
                set => _Home.TipsAndTricksTileMinimized = value;
            }
        }
    }
}
