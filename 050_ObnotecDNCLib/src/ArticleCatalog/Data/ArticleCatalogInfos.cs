/*
 * Holds the header data of an article catalog, its positions and their tools as change-tracked
 * objects built on TrackableBase. Each property setter keeps the previous value, stores the new
 * one and passes both to NotifyChanged, with no check that the value actually differs. Position
 * owns a Tools collection and Tool owns a MachineToolSupportGeometry. Both classes forward
 * InitializeTrackable to the child they own, and both replacing setters give the new child the
 * ParentCommandManager before the change is reported, so the CommandManager given to a Position or
 * Tool also reaches the objects each one owns.
 */
using Obnotec.DNCLib.ArticleCatalog.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.ArticleCatalog.Data
{
    /// This class holds the general informations of an article catalog.
    public partial class ArticleCatalogInfos : TrackableBase
    {
        private string m_Author;
        private string m_Date;
        private string m_Other;
        /// <summary>
        /// The constructor sets the two enum fields to ISOSTANDARD and MM.
        /// </summary>
        private EnumMachineType m_MachineType;
        private EnumUnit m_Unit;

        #region Constructor

        public ArticleCatalogInfos()
        {
            // Defaults are assigned through the properties rather than the fields, so each one
            // also goes through NotifyChanged.
            MachineType = EnumMachineType.ISOSTANDARD;
            Unit = EnumUnit.MM;

            // Text values start as empty strings, never null, on a new instance.
            Author = "";
            Date = "";
            Other = "";
        }

         #endregion

        #region Substructures

        [TrackableCommandWithPropertyNotifyChanged]
        public string Author
        {
            get
            {
                return m_Author;
            }
            set
            {
                // The old value has to be read before the field is overwritten, because
                // NotifyChanged is given both the previous and the new value.
                var m_OldValue = m_Author;
                m_Author = value;
                this.NotifyChanged(() => Author, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public string Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                var m_OldValue = m_Date;
                m_Date = value;
                this.NotifyChanged(() => Date, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public string Other
        {
            get
            {
                return m_Other;
            }
            set
            {
                var m_OldValue = m_Other;
                m_Other = value;
                this.NotifyChanged(() => Other, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public EnumUnit Unit
        {
            get
            {
                return m_Unit;
            }
            set
            {
                var m_OldValue = m_Unit;
                m_Unit = value;
                this.NotifyChanged(() => Unit, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public EnumMachineType MachineType
        {
            get
            {
                return m_MachineType;
            }
            set
            {
                var m_OldValue = m_MachineType;
                m_MachineType = value;
                this.NotifyChanged(() => MachineType, m_OldValue, value);
            }
        }

        #endregion
    }


    /// This class contains definition of a single position in the article catalog. 
    public partial class Position : TrackableBase
    {
        private int m_PositionNumber;
        /// <summary>
        /// Created in the constructor, so Tools is not null on a new Position; replacing it goes
        /// through the Tools setter.
        /// </summary>
        private ObservableTrackableCollection<Tool> m_Tools;

        #region Constructor

        public Position()
        {
            m_Tools = new ObservableTrackableCollection<Tool>();
        }

        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            // The collection built by the constructor is initialized here, after the base call,
            // with the same CommandManager this Position receives.
            m_Tools.InitializeTrackable(_CommandManager);
        }

        #endregion

        [TrackableCommandWithPropertyNotifyChanged]
        public int PositionNumber
        {
            get
            {

                return m_PositionNumber;
            }
            set
            {
                var m_OldValue = m_PositionNumber;
                m_PositionNumber = value;
                this.NotifyChanged(() => PositionNumber, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public ObservableTrackableCollection<Tool> Tools
        {
            get
            {
                return m_Tools;
            }
            set
            {
                var m_OldValue = m_Tools;
                m_Tools = value;
                // The new collection must not be null, since it is initialized with this object's
                // ParentCommandManager before NotifyChanged reports the swap.
                m_Tools.InitializeTrackable(ParentCommandManager);
                this.NotifyChanged(() => Tools, m_OldValue, value);
            }
        }
    }

    /// Contains information about a tool, its position in the turret, and geometrical position
    public partial class Tool : TrackableBase
    {
        private int m_ToolNumber;
        /// <summary>
        /// Created in the constructor, so a new Tool always has a geometry object to forward
        /// InitializeTrackable to.
        /// </summary>
        private MachineToolSupportGeometry m_MachineGeometry;
        private int m_ToolPosition;
        private int m_ToolNumbering;

        #region Constructor

        public Tool()
        {
            m_MachineGeometry = new MachineToolSupportGeometry();
        }

        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);
            // Hands the same CommandManager to the geometry object this Tool owns.
            m_MachineGeometry.InitializeTrackable(_CommandManager);
        }

        #endregion

        [TrackableCommandWithPropertyNotifyChanged]
        public int ToolNumber
        {
            get
            {

                return m_ToolNumber;
            }
            set
            {
                var m_OldValue = m_ToolNumber;
                m_ToolNumber = value;
                this.NotifyChanged(() => ToolNumber, m_OldValue, value);
            }
        }

        [TrackableCommandWithPropertyNotifyChanged]
        public int ToolPosition
        {
            get
            {

                return m_ToolPosition;
            }
            set
            {
                var m_OldValue = m_ToolPosition;
                m_ToolPosition = value;
                this.NotifyChanged(() => ToolPosition, m_OldValue, value);
            }
        }


        [TrackableCommandWithPropertyNotifyChanged]
        public int ToolNumbering
        {
            get
            {

                return m_ToolNumbering;
            }
            set
            {
                var m_OldValue = m_ToolNumbering;
                m_ToolNumbering = value;
                this.NotifyChanged(() => ToolNumbering, m_OldValue, value);
            }
        }


        [TrackableCommandWithPropertyNotifyChanged]
        public MachineToolSupportGeometry MachineGeometry
        {
            get
            {
                return m_MachineGeometry;
            }
            set
            {
                var m_OldValue = m_MachineGeometry;
                m_MachineGeometry = value;
                // A replacement geometry must not be null: it is initialized with
                // ParentCommandManager before the change is reported, as the Tools setter in
                // Position does.
                m_MachineGeometry.InitializeTrackable(ParentCommandManager);
                this.NotifyChanged(() => MachineGeometry, m_OldValue, value);
            }
        }
    }
}
