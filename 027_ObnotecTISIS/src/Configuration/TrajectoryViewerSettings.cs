/*
 * Stores the trajectory viewer's display settings (colors, line thicknesses, sizes and ranges) as
 * a serializable object whose setters report each change. Each setter saves the old value, stores
 * the new one and calls OnPropertyChanged with the name and the old value. Color setters also call
 * it for the matching brush property, which is rebuilt from the color on every read and left out
 * of the XML. The constructor fills every field through ResetDefault, and Clone copies all fields
 * in one step because they are all value types. CastToDrawingSettings copies the values into a new
 * ISOPlot2D DrawingSettings.
 */
using System.Windows.Media;
using System.Xml.Serialization;
using ISOPlot2D;

namespace Obnotec.TISIS.Configuration
{
    public class TrajectoryViewerSettings : SettingBase
    {
        #region Private attributes

		/// <summary>
		/// Every field is a value type (int, float or the Color struct), which is why Clone can
		/// rely on MemberwiseClone alone.
		/// </summary>
		private int m_AxisArrowSize;
		private int m_GraphFontSize;
		private int m_MovementClickHitBoxSize;
		/// <summary>
		/// The start and end background colors are separate settings, both white after
		/// ResetDefault, and they are copied to DrawingSettings under the same names.
		/// </summary>
		private Color m_StartBackgroundColor;
		private Color m_EndBackgroundColor;
		private float m_SimulationDotSize;
		private Color m_NearestPointColor;
		private Color m_CoordinateSystemColor;
		private int m_MovementMagnetismRange;
		private Color m_CrossHairColor;
		private Color m_MultiSelectedMovementsColor;
		private Color m_MultiSelectedRapidMovementsColor;
		private Color m_SimulatedMovementColor;
		private Color m_SimulatedRapidMovementColor;
		private Color m_MovementColor;
		private Color m_RapidMovementColor;
		private Color m_NoProgrammedMovementColor;
		private int m_RapidMovementLineThickness;
		private int m_MovementLineThickness;

        #endregion

        #region Public methods

        public TrajectoryViewerSettings()
        {
            // Runs every setter, so a new instance starts with the defaults in ResetDefault. Each
            // assignment calls OnPropertyChanged with zero or default(Color) as the old value.
            ResetDefault();
        }

        #endregion

        #region Public properties

        #region Global

        [XmlElement]
        public Color MultiSelectedMovementsColor
        {
            get => m_MultiSelectedMovementsColor;
            set
            {
                // The old color is read before the field is overwritten, so OnPropertyChanged
                // receives both the name and the previous value.
                Color temp = m_MultiSelectedMovementsColor;
                m_MultiSelectedMovementsColor = value;
                OnPropertyChanged("MultiSelectedMovementsColor", temp);
                // Both calls run after the field already holds the new value, so a listener that
                // reads MultiSelectedMovementsBrush gets a brush built from the new color. The
                // brush has no field of its own, so no old value is passed.
                OnPropertyChanged("MultiSelectedMovementsBrush");
            }
        }

        /// <summary>
        /// A new SolidColorBrush is built from the current color on every read, so two reads return
        /// different instances. XmlIgnore keeps it out of the XML because its whole content comes
        /// from MultiSelectedMovementsColor.
        /// </summary>
        [XmlIgnore]
        public SolidColorBrush MultiSelectedMovementsBrush => new SolidColorBrush(MultiSelectedMovementsColor);

        [XmlElement]
        public Color MultiSelectedRapidMovementsColor
        {
            get => m_MultiSelectedRapidMovementsColor;
            set
            {
                Color temp = m_MultiSelectedRapidMovementsColor;
                m_MultiSelectedRapidMovementsColor = value;
                OnPropertyChanged("MultiSelectedRapidMovementsColor", temp);
                OnPropertyChanged("MultiSelectedRapidMovementsBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush MultiSelectedRapidMovementsBrush => new SolidColorBrush(MultiSelectedRapidMovementsColor);

        /// <summary>
        /// Integer settings have no derived brush, so their setters make a single OnPropertyChanged
        /// call.
        /// </summary>
        [XmlElement]
        public int AxisArrowSize
        {
            get => m_AxisArrowSize;
            set
            {
                int temp = m_AxisArrowSize;
                m_AxisArrowSize = value;
                OnPropertyChanged("AxisArrowSize", temp);
            }
        }

        [XmlElement]
        public int GraphFontSize
        {
            get => m_GraphFontSize;
            set
            {
                int temp = m_GraphFontSize;
                m_GraphFontSize = value;
                OnPropertyChanged("GraphFontSize", temp);
            }
        }

        [XmlElement]
        public int MovementClickHitBoxSize
        {
            get => m_MovementClickHitBoxSize;
            set
            {
                int temp = m_MovementClickHitBoxSize;
                m_MovementClickHitBoxSize = value;
                OnPropertyChanged("MovementClickHitBoxSize", temp);
            }
        }

        [XmlElement]
        public Color StartBackgroundColor
        {
            get => m_StartBackgroundColor;
            set
            {
                // Reads the old value through the property getter rather than the field; the
                // getter returns the field, so the result is the same as in the setters above.
                Color tmp = StartBackgroundColor;
                m_StartBackgroundColor = value;
                OnPropertyChanged("StartBackgroundColor", tmp);
                OnPropertyChanged("StartBackgroundBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush StartBackgroundBrush => new SolidColorBrush(StartBackgroundColor);

        [XmlElement]
        public Color EndBackgroundColor
        {
            get => m_EndBackgroundColor;
            set
            {
                Color tmp = EndBackgroundColor;
                m_EndBackgroundColor = value;
                OnPropertyChanged("EndBackgroundColor", tmp);
                OnPropertyChanged("EndBackgroundBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush EndBackgroundBrush => new SolidColorBrush(EndBackgroundColor);

        [XmlElement]
        public Color SimulatedMovementColor
        {
            get => m_SimulatedMovementColor;
            set
            {
                Color tmp = SimulatedMovementColor;
                m_SimulatedMovementColor = value;
                OnPropertyChanged("SimulatedMovementColor", tmp);
                OnPropertyChanged("SimulatedMovementBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush SimulatedMovementBrush => new SolidColorBrush(SimulatedMovementColor);

        [XmlElement]
        public Color SimulatedRapidMovementColor
        {
            get => m_SimulatedRapidMovementColor;
            set
            {
                Color tmp = SimulatedRapidMovementColor;
                m_SimulatedRapidMovementColor = value;
                OnPropertyChanged("SimulatedRapidMovementColor", tmp);
                OnPropertyChanged("SimulatedRapidMovementBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush SimulatedRapidMovementBrush => new SolidColorBrush(SimulatedRapidMovementColor);

        [XmlElement]
        public Color NoProgrammedMovementColor
        {
            get => m_NoProgrammedMovementColor;
            set
            {
                Color temp = NoProgrammedMovementColor;
                m_NoProgrammedMovementColor = value;
                OnPropertyChanged("NoProgrammedMovementColor", temp);
                OnPropertyChanged("NoProgrammedMovementBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush NoProgrammedMovementBrush => new SolidColorBrush(NoProgrammedMovementColor);

        [XmlElement]
        public Color CoordinateSystemColor
        {
            get => m_CoordinateSystemColor;

            set
            {
                Color tmp = CoordinateSystemColor;
                m_CoordinateSystemColor = value;
                OnPropertyChanged("CoordinateSystemColor", tmp);
                OnPropertyChanged("CoordinateSystemBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush CoordinateSystemBrush => new SolidColorBrush(CoordinateSystemColor);

        [XmlElement]
        public Color MovementColor
        {
            get => m_MovementColor;
            set
            {
                Color tmp = MovementColor;
                m_MovementColor = value;
                OnPropertyChanged("MovementColor", tmp);
                OnPropertyChanged("MovementBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush MovementBrush => new SolidColorBrush(MovementColor);

        [XmlElement]
        public Color RapidMovementColor
        {
            get => m_RapidMovementColor;
            set
            {
                Color tmp = RapidMovementColor;
                m_RapidMovementColor = value;
                OnPropertyChanged("RapidMovementColor", tmp);
                OnPropertyChanged("RapidMovementBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush RapidMovementBrush => new SolidColorBrush(RapidMovementColor);

        [XmlElement]
        public int RapidMovementLineThickness
        {
            get => m_RapidMovementLineThickness;
            set
            {
                int tmp = RapidMovementLineThickness;
                m_RapidMovementLineThickness = value;
                OnPropertyChanged("RapidMovementLineThickness", tmp);
            }
        }

        [XmlElement]
        public int MovementLineThickness
        {
            get => m_MovementLineThickness;
            set
            {
                int tmp = MovementLineThickness;
                m_MovementLineThickness = value;
                OnPropertyChanged("MovementLineThickness", tmp);
            }
        }

        [XmlElement]
        public Color CrossHairColor
        {
            get => m_CrossHairColor;
            set
            {
                Color tmp = CrossHairColor;
                m_CrossHairColor = value;
                OnPropertyChanged("CrossHairColor", tmp);
                OnPropertyChanged("CrossHairBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush CrossHairBrush => new SolidColorBrush(CrossHairColor);

        [XmlElement]
        public int MovementMagnetismRange
        {
            get => m_MovementMagnetismRange;
            set
            {
                int tmp = MovementMagnetismRange;
                m_MovementMagnetismRange = value;
                OnPropertyChanged("MovementMagnetismRange", tmp);
            }
        }

        [XmlElement]
        public Color NearestPointColor
        {
            get => m_NearestPointColor;
            set
            {
                Color tmp = NearestPointColor;
                m_NearestPointColor = value;
                OnPropertyChanged("NearestPointColor", tmp);
                OnPropertyChanged("NearestPointBrush");
            }
        }

        [XmlIgnore]
        public SolidColorBrush NearestPointBrush => new SolidColorBrush(NearestPointColor);

        [XmlElement]
        public float SimulationDotSize
        {
            get => m_SimulationDotSize;
            set
            {
                // SimulationDotSize is the only float setting; CastToDrawingSettings passes it on
                // unchanged.
                float tmp = SimulationDotSize;
                m_SimulationDotSize = value;
                OnPropertyChanged("SimulationDotSize", tmp);
            }
        }

        #endregion

        #endregion

        #region Public methods

        public override object Clone()
        {
            // A shallow copy copies every field of this class by value. The clone and the original
            // therefore share no state held by this class's fields.
            return (TrajectoryViewerSettings)MemberwiseClone();
        }

        /// <summary>
        /// Does nothing, so the call from EditionSettings.UpgradeVersion leaves these values
        /// unchanged.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }

        public override void ResetDefault()
        {
            // Defaults are applied through the setters, so resetting an existing instance calls
            // OnPropertyChanged for every value, plus the brush name for each color. For example,
            // MovementColor becomes green with MovementLineThickness 2, while RapidMovementColor
            // becomes blue with RapidMovementLineThickness 1.
            this.AxisArrowSize = 4;
            this.GraphFontSize = 1;
            this.MovementClickHitBoxSize = 4;
            this.StartBackgroundColor = Colors.White;
            this.EndBackgroundColor = Colors.White;
            this.SimulationDotSize = 2f;
            this.NearestPointColor = Colors.Blue;
            this.CoordinateSystemColor = Colors.Black;
            this.MovementMagnetismRange = 3;
            this.CrossHairColor = Colors.CornflowerBlue;
            this.MultiSelectedMovementsColor = Colors.Orange;
            this.MultiSelectedRapidMovementsColor = Colors.Orange;
            this.SimulatedMovementColor = Colors.Tomato;
            this.SimulatedRapidMovementColor = Colors.Tomato;
            this.MovementColor = Colors.Green;
            this.RapidMovementColor = Colors.Blue;
            this.NoProgrammedMovementColor = Colors.Black;
            this.MovementLineThickness = 2;
            this.RapidMovementLineThickness = 1;
        }

        public DrawingSettings CastToDrawingSettings()
        {
            // Builds a fresh DrawingSettings on each call and copies values into it, so the result
            // is a snapshot. Later changes to this object do not reach a DrawingSettings already
            // returned, and callers must call this method again to pick them up.
            DrawingSettings drawingSettings = new DrawingSettings();

            drawingSettings.AxisArrowSize = this.AxisArrowSize;
            drawingSettings.CoordinateSystemColor = this.CoordinateSystemColor;
            drawingSettings.CrossHairColor = this.CrossHairColor;
            drawingSettings.EndBackgroundColor = this.EndBackgroundColor;
            drawingSettings.GraphFontSize = this.GraphFontSize;
            drawingSettings.MovementClickHitBoxSize = this.MovementClickHitBoxSize;
            drawingSettings.MovementColor = this.MovementColor;
            drawingSettings.MovementLineThickness = this.MovementLineThickness;
            drawingSettings.MovementMagnetismRange = this.MovementMagnetismRange;
            drawingSettings.StartBackgroundColor = this.StartBackgroundColor;
            drawingSettings.EndBackgroundColor = this.EndBackgroundColor;
            drawingSettings.SimulationDotSize = this.SimulationDotSize;
            drawingSettings.NearestPointColor = this.NearestPointColor;
            drawingSettings.CoordinateSystemColor = this.CoordinateSystemColor;
            drawingSettings.MovementMagnetismRange = this.MovementMagnetismRange;
            drawingSettings.CrossHairColor = this.CrossHairColor;
            // Only color values are copied; no brush instance from this class is passed to
            // DrawingSettings.
            drawingSettings.MultiSelectedMovementsColor = this.MultiSelectedMovementsColor;
            drawingSettings.MultiSelectedRapidMovementsColor = this.MultiSelectedRapidMovementsColor;
            drawingSettings.SimulatedMovementColor = this.SimulatedMovementColor;
            drawingSettings.SimulatedRapidMovementColor = this.SimulatedRapidMovementColor;
            drawingSettings.MovementColor = this.MovementColor;
            drawingSettings.RapidMovementColor = this.RapidMovementColor;
            drawingSettings.NoProgrammedMovementColor = this.NoProgrammedMovementColor;
            drawingSettings.RapidMovementLineThickness = this.RapidMovementLineThickness;

            return drawingSettings;
        }

        #endregion
    }
}
