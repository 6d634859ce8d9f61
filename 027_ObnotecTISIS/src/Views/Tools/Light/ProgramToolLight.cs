/*
 * Pairs a Program with an observable, trackable list of ToolLight entries. The constructor always
 * starts with an empty list. InitializeTrackable first attaches the CommandManager to this object
 * through the base class. It then hands the same manager to the list, which is a separate
 * trackable object.
 */
#region Imports

using Obnotec.DNCLib.Part.Data;

using Obnotec.TISIS.CommandManager;

#endregion Imports

namespace Obnotec.TISIS.Views.Tools.Light
{
    public class ProgramToolLight : TrackableBase
    {
        #region Properties
        private Program m_Program;
        public Program Program
        {
            get
            {
                return m_Program;
            }
            set
            {
                Program LocalOldValue = m_Program;
                m_Program = value;
                OnPropertyChanged("Program", LocalOldValue, value);
            }
        }

        private ObservableTrackableCollection<ToolLight> m_ToolLights;
        public ObservableTrackableCollection<ToolLight> ToolLights
        {
            get
            {
                return m_ToolLights;
            }
            set
            {
                ObservableTrackableCollection<ToolLight> LocalOldValue = m_ToolLights;
                m_ToolLights = value;
                OnPropertyChanged("ToolLights", LocalOldValue, value);
            }
        }

        #endregion Properties

        #region Constructor

        public ProgramToolLight()
            : base()
        {
            ToolLights = new ObservableTrackableCollection<ToolLight>();
        }

        #endregion Constructor

        #region Methods

        /// <summary>
        /// Only the collection currently held is given the manager. A list assigned to ToolLights
        /// after this call does not receive it unless InitializeTrackable runs again.
        /// </summary>
        public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            ToolLights.CommandManager = _CommandManager;
        }

        #endregion Methods
    }
}
