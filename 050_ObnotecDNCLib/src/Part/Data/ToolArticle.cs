using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

using Obnotec.TISIS.CommandManager;

using Obnotec.DNCLib.Common;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// Represents a tool article on the machines
    /// </summary>
    public partial class ToolArticle : TrackableBase, ICloneable
    {
        /// <summary>
        /// DEFAULT identifier physical support PTO for a TOOL, used to indicate such an unknown support
        /// </summary>
        public const int DEFAULT_IDENTIFIER_PTO = 0;

        private int m_Number;
        private int m_Position;
        private string m_Description;
        private ObservableTrackableCollection<Tool> m_Tools;
        private int m_PathNumber;
        private string m_PositionDescription;
        private string m_ToolSystemDescription;
        private bool m_IsExpanded;
        private bool m_UsableToolArticle;
        private ObservableCollection<String> m_ReferenceLocations;
        private bool m_KnownArticle;
        internal int IndexPosition;
        private string m_OptionNumber;
        private string m_UseInformations;
        private bool m_TestCompatibility;
        private int m_PhysicalArticleIdentifier;
        private PresetterConfig m_PresetterConfig;
        private int m_PhysicalSupportIdentifierPto;
        private object m_SortDescriptionValue;

        /// <summary>
        /// Constructor of the class
        /// </summary>
        public ToolArticle()
        {
            m_Tools = new ObservableTrackableCollection<Tool>();
            m_ReferenceLocations = new ObservableCollection<String>();
            // The default values are stored as strings and parsed here; a value that is not an
            // integer throws FormatException and the article cannot be constructed.
            m_Position = Int32.Parse(TrackableConstant.TOOL_DEFAULT_POSITION);
            // The flags are true for any nonzero default, so "0" gives false and every other
            // integer gives true.
            m_UsableToolArticle = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_USABLE) != 0;
            m_TestCompatibility = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_TEST_COMPATIBILITY) != 0;
            m_KnownArticle = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_KNOWN_ARTICLE) != 0;
            m_IsExpanded = false;
            m_Description = "";
            m_OptionNumber = "";
            m_UseInformations = "";
            m_PositionDescription = "";
            m_ToolSystemDescription = "";
            IndexPosition = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_INDEX_POSITION);
            m_PhysicalArticleIdentifier = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_PHYSICAL_IDENTIFIER);
            m_PhysicalSupportIdentifierPto = Int32.Parse(TrackableConstant.TOOL_ARTICLE_DEFAULT_PHYSICAL_SUPPORT_IDENTIFIER_PTO);
            // ReferenceGeometry is not serialised, so an article read from XML keeps this default
            // instance.
            ReferenceGeometry = new DefaultGeometry();
            m_PresetterConfig = new PresetterConfig();
        }

        /// <summary>
        /// Initialize the trackable
        /// </summary>
        /// <param name="_CommandManager">CommandManager object</param>
        public override void InitializeTrackable(CommandManager _CommandManager)
        {
            base.InitializeTrackable(_CommandManager);

            // The tool collection is initialised after the base, so it receives the same command
            // manager as the article itself.
            Tools.InitializeTrackable(_CommandManager);
        }

        /// <summary>
        /// Gets or sets the SortDescriptionValue used by the sorting in the Part Data viewModel
        /// </summary>
        public object SortDescriptionValue
        {
            get { return m_SortDescriptionValue; }
            set
            {
                // Sorting value changes use the simple notification, which takes no old value,
                // unlike the tracked properties below.
                m_SortDescriptionValue = value;
                OnSimplePropertyChanged(TrackableConstant.PROPERTY_SORT_DESCRIPTION_VALUE);
            }
        }

        #region Properties
        /// <summary>
        /// Gets or sets the option number
        /// </summary>
        [XmlElement]
        public string OptionNumber
        {
            get { return m_OptionNumber; }
            set
            {
                string oldValue = m_OptionNumber;
                m_OptionNumber = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_OPTION_NUMBER, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the use informations
        /// </summary>
        [XmlElement]
        public string UseInformations
        {
            get { return m_UseInformations; }
            set
            {
                string oldValue = m_UseInformations;
                m_UseInformations = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_USE_INFORMATIONS, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the number
        /// </summary>
        [XmlElement]
        public int Number
        {
            get { return m_Number; }
            set
            {
                int oldValue = m_Number;
                m_Number = value;

                OnPropertyChanged(PropertyName.TOOL_ARTICLE_NUMBER, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the physical article identifier
        /// </summary>
        [XmlElement]
        public int PhysicalArticleIdentifier
        {
            get { return m_PhysicalArticleIdentifier; }
            set
            {
                // Only this setter skips the notification when the value is unchanged, so
                // assigning the same identifier records nothing.
                if (m_PhysicalArticleIdentifier != value)
                {
                    int oldValue = m_PhysicalArticleIdentifier;
                    m_PhysicalArticleIdentifier = value;

                    OnPropertyChanged(PropertyName.TOOL_ARTICLE_PHYSICAL_ARTICLE_IDENTIFIER, oldValue, value);
                }
            }
        }
        /// <summary>
        /// Gets or sets the PTO of the physical support identifier
        /// </summary>
        [XmlElement]
        public int PhysicalSupportIdentifierPTO
        {
            get { return m_PhysicalSupportIdentifierPto; }
            set
            {
                // The PTO identifier is reported without its old value.
                m_PhysicalSupportIdentifierPto = value;
                OnSimplePropertyChanged(PropertyName.TOOL_ARTICLE_PHYSICAL_SUPPORT_IDENTIFIER_PTO);
            }
        }
        /// <summary>
        /// Reference geometry versus all offsets tools in the article
        /// </summary>
        [XmlIgnore]
        public DefaultGeometry ReferenceGeometry { get; set; }
        /// <summary>
        /// Gets or sets the position
        /// </summary>
        [XmlElement]
        public int Position
        {
            get { return m_Position; }
            set
            {
                // The old value is captured before the field is overwritten, so the notification
                // carries both the previous and the new value.
                int oldValue = m_Position;
                m_Position = value;

                OnPropertyChanged(PropertyName.TOOL_ARTICLE_POSITION, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the position description
        /// </summary>
        [XmlElement]
        public string PositionDescription
        {
            get { return m_PositionDescription; }
            set
            {
                string oldValue = m_PositionDescription;
                m_PositionDescription = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_POSITION_DESCRIPTION, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the tool system description
        /// </summary>
        [XmlElement]
        public string ToolSystemDescription
        {
            get { return m_ToolSystemDescription; }
            set
            {
                string oldValue = m_ToolSystemDescription;
                m_ToolSystemDescription = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_TOOL_SYSTEM_DESCRIPTION, oldValue, value);
            }
        }        
        /// <summary>
        /// Gets or sets the definition
        /// </summary>
        [XmlElement]
        public string Description
        {
            get { return m_Description; }
            set
            {
                string oldValue = m_Description;
                m_Description = value;

                OnPropertyChanged(PropertyName.TOOL_ARTICLE_DESCRIPTION, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the tools on the article
        /// </summary>
        [XmlArrayItem(ElementName = "Tool")]
        [XmlArray]
        public ObservableTrackableCollection<Tool> Tools
        {
            get { return m_Tools; }
            set
            {
                ObservableTrackableCollection<Tool> oldValue = m_Tools;
                m_Tools = value;

                // The new collection is bound to this article's command manager so that changes to
                // its tools are tracked like those of the replaced one. A null value throws here
                // after the field has already been replaced.
                m_Tools.InitializeTrackable(CommandManager);

                OnPropertyChanged(PropertyName.TOOL_ARTICLE_TOOLS, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the reference locations of the article
        /// </summary>
        [XmlArray]
        [XmlArrayItem(ElementName = "Location")]
        public ObservableCollection<String> ReferenceLocations
        {
            get { return m_ReferenceLocations; }
            set
            {
                // Replacing the collection is reported as a change; adding or removing items in
                // the existing collection goes through no setter here.
                ObservableCollection<String> oldValue = m_ReferenceLocations;
                m_ReferenceLocations = value;

                OnPropertyChanged(PropertyName.TOOL_ARTICLE_REFERENCE_LOCATION, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the flag to test compatibility
        /// </summary>
        [XmlElement]
        public bool TestCompatibility
        {
            get { return m_TestCompatibility; }
            set
            {
                bool oldValue = m_TestCompatibility;
                m_TestCompatibility = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_TEST_COMPATIBILITY, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the flag to know if it's a known article
        /// </summary>
        [XmlElement]
        public bool KnownArticle
        {
            get { return m_KnownArticle; }
            set
            {
                bool oldValue = m_KnownArticle;
                m_KnownArticle = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_KNOWN_ARTICLE, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the IsExpanded flag of the article
        /// </summary>
        [XmlElement]
        public bool IsExpanded
        {
            get { return m_IsExpanded; }
            set
            {
                // Expansion state is reported without its old value.
                m_IsExpanded = value;

                OnSimplePropertyChanged(TrackableConstant.PROPERTY_IS_EXPANDED);
            }
        }
        /// <summary>
        /// Gets or sets the flag to indicate if the tool shall be used for machining of the part
        /// </summary>
        [XmlElement]
        public bool UsableToolArticle
        {
            get { return m_UsableToolArticle; }
            set
            {
                bool oldValue = m_UsableToolArticle;
                m_UsableToolArticle = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_USABLE, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the path number of the tool
        /// </summary>
        [XmlElement]
        public int PathNumber
        {
            get { return m_PathNumber; }
            set
            {
                int oldValue = m_PathNumber;
                m_PathNumber = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_PATH_NUMBER, oldValue, value);
            }
        }
        /// <summary>
        /// Gets or sets the presetter config of the tool article
        /// </summary>
        [XmlElement]
        public PresetterConfig PresetterConfig
        {
            get { return m_PresetterConfig; }
            set
            {
                PresetterConfig oldValue = m_PresetterConfig;
                m_PresetterConfig = value;

                OnPropertyChanged(TrackableConstant.PROPERTY_PRESETTER_CONFIG, oldValue, value);
            }
        }
        #endregion Properties

        /// <summary>
        /// Clone the object
        /// </summary>
        public object Clone()
        {
            // The copy starts from constructor defaults, so any field not assigned below keeps its
            // default: PhysicalArticleIdentifier, PhysicalSupportIdentifierPTO, IndexPosition,
            // IsExpanded, PositionDescription, ToolSystemDescription, SortDescriptionValue and
            // ReferenceGeometry.
            ToolArticle ta = new ToolArticle();

            // These assignments go through the property setters, so each one raises a property
            // change on the new article.
            ta.Number = Number;
            ta.Description = Description;
            ta.Position = Position;
            ta.PathNumber = PathNumber;
            ta.OptionNumber = OptionNumber;
            ta.UseInformations = UseInformations;
            ta.UsableToolArticle = UsableToolArticle;
            ta.TestCompatibility = TestCompatibility;
            // A new collection is built so that adding or removing locations on the copy leaves
            // the source's list unchanged.
            ta.ReferenceLocations = new ObservableCollection<string>(ReferenceLocations.ToList());
            ta.KnownArticle = KnownArticle;
            // The presetter config is cloned so the copy does not share the source's instance.
            ta.PresetterConfig = PresetterConfig == null ? null : (PresetterConfig)PresetterConfig.Clone();
            // Tools are cloned in InitialIndexInArticle order, so the copy's collection order
            // follows that value rather than the source's current order.
            foreach (Tool t in Tools.OrderBy(_T => _T.InitialIndexInArticle))
            {
                Tool newTool = (Tool)t.Clone();
                // Each cloned tool is re-parented to the new article; without this it would still
                // point at the source article.
                newTool.ParentToolArticle = ta;
                ta.Tools.Add(newTool);
            }
            return ta;
        }
    }
}
