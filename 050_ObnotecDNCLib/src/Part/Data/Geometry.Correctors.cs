using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// The name under which the tools view and helper (027 ToolsHelper) read and set the geometry's
    /// correctors (CorrectorValues).
    /// </summary>
    public partial class Geometry
    {
        /// <summary>
        /// A new geometry tracked by the given command manager (the tools view gives a machine tool
        /// without geometry one such empty geometry).
        /// </summary>
        public Geometry(CommandManager _CommandManager)
            : this()
        {
            InitializeTrackable(_CommandManager);
        }

        [XmlIgnore]
        public ObservableTrackableCollection<CorrectorValue> Corrector
        {
            get { return CorrectorValues; }
            set { CorrectorValues = value; }
        }
    
        // Measurement values the lite tools view (027 ToolsLiteMainView) copies into its rows and
        // back: the program number the geometry belongs to, the measuring date and the measured
        // points, retract, length and wear. Kept in memory only, like the other added values.

        [XmlIgnore]
        public int ProgramNumber { get; set; }

        [XmlIgnore]
        public System.DateTime Date { get; set; }

        [XmlIgnore]
        public double Point_X { get; set; }

        [XmlIgnore]
        public double Point_Y { get; set; }

        [XmlIgnore]
        public double Retract_Z { get; set; }

        [XmlIgnore]
        public double Wear_x { get; set; }

        [XmlIgnore]
        public double Wear_z { get; set; }
    
        private bool m_Invert;

        /// <summary>
        /// The geometry is shown inverted (027 ToolGeometryTemplate refreshes all its shown values
        /// when it changes). Kept in memory only, like the other added values.
        /// </summary>
        [XmlIgnore]
        public bool Invert
        {
            get { return m_Invert; }
            set
            {
                m_Invert = value;
                PerformPropertyChangeWithoutCommand(nameof(Invert));
            }
        }
    }
}
