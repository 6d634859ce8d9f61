using System.ComponentModel;
using System.Runtime.CompilerServices;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Controls.AdvancedGantt
{
    public partial interface IEditionView
    {
        /// <summary>
        /// The project of the view as the gantt reads it: its gantt settings (taken from the edition settings).
        /// </summary>
        GanttProject Project => GanttProject.Of(MainViewModel.Settings.Edition);
    }

    /// <summary>
    /// The edited project as the gantt sees it: its settings.
    /// </summary>
    public class GanttProject
    {
        private static readonly ConditionalWeakTable<EditionSettings, GanttProject> s_Projects = new ConditionalWeakTable<EditionSettings, GanttProject>();

        private GanttProject(EditionSettings _EditionSettings)
        {
            Settings = new GanttProjectSettings(new GanttSettings(_EditionSettings));
        }

        /// <summary>
        /// The one project standing for the given edition settings (so handlers added and removed reach the same settings).
        /// </summary>
        public static GanttProject Of(EditionSettings _EditionSettings)
        {
            return s_Projects.GetValue(_EditionSettings, _Settings => new GanttProject(_Settings));
        }

        public GanttProjectSettings Settings { get; }
    }

    public class GanttProjectSettings
    {
        public GanttProjectSettings(GanttSettings _GanttSettings)
        {
            GanttSettings = _GanttSettings;
        }

        public GanttSettings GanttSettings { get; }
    }

    /// <summary>
    /// The gantt settings: display mode and advanced mode of the edition settings, and the main loop mode.
    /// </summary>
    public class GanttSettings : INotifyPropertyChanged
    {
        private readonly EditionSettings m_EditionSettings;

        public GanttSettings(EditionSettings _EditionSettings)
        {
            m_EditionSettings = _EditionSettings;
            m_EditionSettings.PropertyChanged += OnEditionSettingsPropertyChanged;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EnumGanttDisplayMode DisplayMode
        {
            get { return m_EditionSettings.GanttDisplayMode; }
            set
            {
                m_EditionSettings.GanttDisplayMode = value;
                OnPropertyChanged();
            }
        }

        public bool IsAdvanced
        {
            get { return m_EditionSettings.IsAdvancedGanttEnabled; }
            set { m_EditionSettings.IsAdvancedGanttEnabled = value; }
        }

        public GanttMainLoopSettings MainLoop { get; } = new GanttMainLoopSettings();

        private void OnEditionSettingsPropertyChanged(object _Sender, PropertyChangedEventArgs _EventArgs)
        {
            if (_EventArgs.PropertyName == nameof(EditionSettings.IsAdvancedGanttEnabled))
            {
                OnPropertyChanged(nameof(IsAdvanced));
            }
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

    /// <summary>
    /// Whether the gantt shows the main loop.
    /// </summary>
    public class GanttMainLoopSettings : INotifyPropertyChanged
    {
        private bool m_IsEnabled;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsEnabled
        {
            get { return m_IsEnabled; }
            set
            {
                m_IsEnabled = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsEnabled)));
            }
        }
    }
}
