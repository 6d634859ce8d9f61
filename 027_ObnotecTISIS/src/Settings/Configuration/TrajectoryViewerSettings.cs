/*
 * Holds the display settings of a two-dimensional trajectory plot: sizes, line thicknesses, a
 * magnetism range and colors for normal, rapid, multi-selected and simulated movements, the
 * backgrounds, coordinate system, cross hair and nearest point. Each Color property is saved as an
 * XML element and paired with an XML-ignored brush property that wraps the color in a new
 * SolidColorBrush. A color setter raises change notification for both the color and its brush.
 * ResetDefault reassigns every setting through its setter, Clone makes a shallow copy, and
 * CastToDrawingSettings copies all values into a new DrawingSettings object from the ISOPlot2D
 * namespace.
 */
using ISOPlot2D;
using System.Windows.Media;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class TrajectoryViewerSettings : SettingBase
    {
        #region Fields

        /// <summary>
        /// Backing fields for the properties below. Every one is a value type (int, float or the
        /// Color struct), so a memberwise copy gives the clone its own values rather than shared
        /// references.
        /// </summary>
        private int movementClickHitBoxSize;
        private int graphFontSize;
        private int axisArrowSize;
        private Color startBackgroundColor;
        private Color endBackgroundColor;
        private Color coordinateSystemColor;
        private int movementLineThickness;
        private Color movementColor;
        private Color rapidMovementColor;
        private int rapidMovementLineThickness;
        private Color crossHairColor;
        private int movementMagnetismRange;
        private Color multiSelectedMovementsColor;
        private Color multiSelectedRapidMovementsColor;
        private Color nearestPointColor;
        private Color simulatedMovementColor;
        private Color simulatedRapidMovementColor;
        private Color noProgrammedMovementColor;
        private float simulationDotSize;

        #endregion Fields

        #region Constructor

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to create the object before it
        /// assigns stored elements through the setters. Whatever the initializer call sets is later
        /// overwritten by elements present in the XML; elements missing from the file keep the
        /// values set here.
        /// </summary>
        public TrajectoryViewerSettings()
        {
            InitializeAllPropertiesWithDefaultValues();
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// The setter stores the previous value first so the base notification can carry both old
        /// and new values. It then raises a second notification for the brush property. That
        /// property has no field and is rebuilt from this color, so without the second call,
        /// bindings to the brush would keep showing the old color. There is no equality check, so
        /// assigning the same color still raises both notifications.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public Color MultiSelectedMovementsColor
        {
            set
            {
                Color oldValue = multiSelectedMovementsColor;
                multiSelectedMovementsColor = value;
                NotifyPropertyChanged(nameof(MultiSelectedMovementsColor), oldValue);
                NotifyPropertyChanged(nameof(MultiSelectedMovementsBrush));
            }
            get
            {
                return multiSelectedMovementsColor;
            }
        }

        /// <summary>
        /// Computed on every read: each access returns a new SolidColorBrush built from the current
        /// color. Two reads never give the same instance, and changing a returned brush does not
        /// change the stored setting. XmlIgnore keeps it out of the XML file, so only the color is
        /// saved.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush MultiSelectedMovementsBrush
        {
            get
            {
                return new SolidColorBrush(MultiSelectedMovementsColor);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public Color MultiSelectedRapidMovementsColor
        {
            set
            {
                Color oldValue = multiSelectedRapidMovementsColor;
                multiSelectedRapidMovementsColor = value;
                NotifyPropertyChanged(nameof(MultiSelectedRapidMovementsColor), oldValue);
                NotifyPropertyChanged(nameof(MultiSelectedRapidMovementsBrush));
            }
            get
            {
                return multiSelectedRapidMovementsColor;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush MultiSelectedRapidMovementsBrush
        {
            get
            {
                return new SolidColorBrush(MultiSelectedRapidMovementsColor);
            }
        }

        /// <summary>
        /// Integer settings raise a single notification because no derived property depends on
        /// them. No range check is made, so zero or negative sizes are accepted as given.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int AxisArrowSize
        {
            get { return axisArrowSize; }
            set
            {
                int oldvalue = axisArrowSize;
                axisArrowSize = value;
                NotifyPropertyChanged(nameof(AxisArrowSize), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public int GraphFontSize
        {
            get { return graphFontSize; }
            set
            {
                // The old value is read through the getter rather than the field. The getter
                // returns the same field, so this matches the field-based capture used in the
                // multi-selection setters.
                int oldvalue = GraphFontSize;
                graphFontSize = value;
                NotifyPropertyChanged(nameof(GraphFontSize), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public int MovementClickHitBoxSize
        {
            get { return movementClickHitBoxSize; }
            set
            {
                int oldvalue = MovementClickHitBoxSize;
                movementClickHitBoxSize = value;
                NotifyPropertyChanged(nameof(MovementClickHitBoxSize), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public Color StartBackgroundColor
        {
            get { return startBackgroundColor; }
            set
            {
                Color oldvalue = StartBackgroundColor;
                startBackgroundColor = value;
                NotifyPropertyChanged(nameof(StartBackgroundColor), oldvalue);
                NotifyPropertyChanged(nameof(StartBackgroundBrush));
            }
        }

        /// <summary>
        /// Like the other brush properties, this yields a fresh brush per read. It depends on the
        /// setter of StartBackgroundColor raising a notification under this name.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush StartBackgroundBrush
        {
            get
            {
                return new SolidColorBrush(StartBackgroundColor);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public Color EndBackgroundColor
        {
            get { return endBackgroundColor; }
            set
            {
                Color oldvalue = EndBackgroundColor;
                endBackgroundColor = value;
                NotifyPropertyChanged(nameof(EndBackgroundColor), oldvalue);
                NotifyPropertyChanged(nameof(EndBackgroundBrush));
            }
        }

        /// <summary>
        /// EndBackgroundColor's setter notifies under this name, so a binding to this brush picks
        /// up the new color.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush EndBackgroundBrush
        {
            get { return new SolidColorBrush(EndBackgroundColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color SimulatedMovementColor
        {
            get { return simulatedMovementColor; }
            set
            {
                Color oldvalue = SimulatedMovementColor;
                simulatedMovementColor = value;
                NotifyPropertyChanged(nameof(SimulatedMovementColor), oldvalue);
                NotifyPropertyChanged(nameof(SimulatedMovementBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush SimulatedMovementBrush
        {
            get { return new SolidColorBrush(SimulatedMovementColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color SimulatedRapidMovementColor
        {
            get { return simulatedRapidMovementColor; }
            set
            {
                Color oldvalue = SimulatedRapidMovementColor;
                simulatedRapidMovementColor = value;
                NotifyPropertyChanged(nameof(SimulatedRapidMovementColor), oldvalue);
                NotifyPropertyChanged(nameof(SimulatedRapidMovementBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush SimulatedRapidMovementBrush
        {
            get { return new SolidColorBrush(SimulatedRapidMovementColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color NoProgrammedMovementColor
        {
            get { return noProgrammedMovementColor; }
            set
            {
                Color oldvalue = NoProgrammedMovementColor;
                noProgrammedMovementColor = value;
                NotifyPropertyChanged(nameof(NoProgrammedMovementColor), oldvalue);
                NotifyPropertyChanged(nameof(NoProgrammedMovementBrush));
            }
        }

        /// <summary>
        /// Follows the same color-and-brush pairing as the other color settings. Its setter's
        /// second notification is what makes bindings to this brush refresh.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush NoProgrammedMovementBrush
        {
            get { return new SolidColorBrush(NoProgrammedMovementColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color CoordinateSystemColor
        {
            get { return coordinateSystemColor; }
            set
            {
                Color oldvalue = CoordinateSystemColor;
                coordinateSystemColor = value;
                NotifyPropertyChanged(nameof(CoordinateSystemColor), oldvalue);
                NotifyPropertyChanged(nameof(CoordinateSystemBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush CoordinateSystemBrush
        {
            get { return new SolidColorBrush(CoordinateSystemColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color MovementColor
        {
            get { return movementColor; }
            set
            {
                Color oldvalue = MovementColor;
                movementColor = value;
                NotifyPropertyChanged(nameof(MovementColor), oldvalue);
                NotifyPropertyChanged(nameof(MovementBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush MovementBrush
        {
            get { return new SolidColorBrush(MovementColor); }
        }

        [System.Xml.Serialization.XmlElement]
        public Color RapidMovementColor
        {
            get { return rapidMovementColor; }
            set
            {
                Color oldvalue = RapidMovementColor;
                rapidMovementColor = value;
                NotifyPropertyChanged(nameof(RapidMovementColor), oldvalue);
                NotifyPropertyChanged(nameof(RapidMovementBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush RapidMovementBrush
        {
            get { return new SolidColorBrush(RapidMovementColor); }
        }

        /// <summary>
        /// Rapid movements have their own thickness, separate from MovementLineThickness. Each
        /// value is stored and passed on to DrawingSettings without any clamping.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int RapidMovementLineThickness
        {
            get { return rapidMovementLineThickness; }
            set
            {
                int oldvalue = RapidMovementLineThickness;
                rapidMovementLineThickness = value;
                NotifyPropertyChanged(nameof(RapidMovementLineThickness), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public int MovementLineThickness
        {
            get { return movementLineThickness; }
            set
            {
                int oldvalue = MovementLineThickness;
                movementLineThickness = value;
                NotifyPropertyChanged(nameof(MovementLineThickness), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public Color CrossHairColor
        {
            get { return crossHairColor; }
            set
            {
                Color oldvalue = CrossHairColor;
                crossHairColor = value;
                NotifyPropertyChanged(nameof(CrossHairColor), oldvalue);
                NotifyPropertyChanged(nameof(CrossHairBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush CrossHairBrush
        {
            get { return new SolidColorBrush(CrossHairColor); }
        }

        /// <summary>
        /// Stored as an int with no bounds. Zero and negative values are kept unchanged and copied
        /// to DrawingSettings as they are.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public int MovementMagnetismRange
        {
            get { return movementMagnetismRange; }
            set
            {
                int oldvalue = MovementMagnetismRange;
                movementMagnetismRange = value;
                NotifyPropertyChanged(nameof(MovementMagnetismRange), oldvalue);
            }
        }

        [System.Xml.Serialization.XmlElement]
        public Color NearestPointColor
        {
            get { return nearestPointColor; }
            set
            {
                Color oldvalue = NearestPointColor;
                nearestPointColor = value;
                NotifyPropertyChanged(nameof(NearestPointColor), oldvalue);
                NotifyPropertyChanged(nameof(NearestPointBrush));
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public SolidColorBrush NearestPointBrush
        {
            get { return new SolidColorBrush(NearestPointColor); }
        }

        /// <summary>
        /// This is the only float setting; every other size is an int. Fractional, negative or NaN
        /// values are stored without validation.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public float SimulationDotSize
        {
            get { return simulationDotSize; }
            set
            {
                float oldvalue = SimulationDotSize;
                simulationDotSize = value;
                NotifyPropertyChanged(nameof(SimulationDotSize), oldvalue);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// MemberwiseClone copies every field of the instance into a new object of the same runtime
        /// type. Because all fields declared here are value types, later changes to the clone's
        /// settings do not affect the original. The cast does not change what is returned, since
        /// the override still returns object.
        /// </summary>
        public override object Clone()
        {
            return (TrajectoryViewerSettings)MemberwiseClone();
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }

        /// <summary>
        /// Resets all 19 settings declared in this class, one assignment per field. The defaults
        /// for sizes, thicknesses, the magnetism range and the dot size come from GlobalConst;
        /// every color comes from TisisColors.Default.
        /// </summary>
        public override void ResetDefault()
        {
            // Assigning through the properties rather than the fields means each reset raises
            // notifications. The 12 colors raise two calls each and the 7 numeric settings one
            // each, so one reset makes 31 NotifyPropertyChanged calls.
            GraphFontSize = Obnotec.TISIS.GlobalConst.Default_GraphFontSize;
            AxisArrowSize = Obnotec.TISIS.GlobalConst.Default_AxisArrowSize;
            MovementClickHitBoxSize = Obnotec.TISIS.GlobalConst.Default_MovementClickHitBoxSize;
            // Every color setting receives the same TisisColors.Default value, so right after a
            // reset all twelve colors, and therefore all brushes built from them, are equal.
            StartBackgroundColor = TisisColors.Default;
            EndBackgroundColor = TisisColors.Default;
            SimulationDotSize = Obnotec.TISIS.GlobalConst.Default_SimulationDotSize;
            CoordinateSystemColor = TisisColors.Default;
            MovementColor = TisisColors.Default;
            MovementLineThickness = Obnotec.TISIS.GlobalConst.Default_MovementLineThickness;
            RapidMovementColor = TisisColors.Default;
            CrossHairColor = TisisColors.Default;
            MultiSelectedMovementsColor = TisisColors.Default;
            MultiSelectedRapidMovementsColor = TisisColors.Default;
            NearestPointColor = TisisColors.Default;
            SimulatedMovementColor = TisisColors.Default;
            SimulatedRapidMovementColor = TisisColors.Default;
            NoProgrammedMovementColor = TisisColors.Default;
            RapidMovementLineThickness = Obnotec.TISIS.GlobalConst.Default_RapidMovementLineThickness;
            MovementMagnetismRange = Obnotec.TISIS.GlobalConst.Default_MovementMagnetismRange;
        }

        /// <summary>
        /// Builds a new DrawingSettings on every call and copies this object's current values into
        /// it. All copied values are value types, so the result is a snapshot. Later changes to
        /// these settings reach a DrawingSettings object only when this method is called again.
        /// </summary>
        public DrawingSettings CastToDrawingSettings()
        {
            DrawingSettings drawingsettings = new DrawingSettings();
            drawingsettings.AxisArrowSize = AxisArrowSize;
            drawingsettings.CoordinateSystemColor = CoordinateSystemColor;
            drawingsettings.CrossHairColor = CrossHairColor;
            drawingsettings.EndBackgroundColor = EndBackgroundColor;
            drawingsettings.GraphFontSize = GraphFontSize;
            // The property name differs between the two types. MovementClickHitBoxSize here maps
            // to ClickHitBoxSize on DrawingSettings.
            drawingsettings.ClickHitBoxSize = MovementClickHitBoxSize;
            drawingsettings.MovementColor = MovementColor;
            drawingsettings.MovementLineThickness = MovementLineThickness;
            drawingsettings.MovementMagnetismRange = MovementMagnetismRange;
            drawingsettings.StartBackgroundColor = StartBackgroundColor;
            drawingsettings.EndBackgroundColor = EndBackgroundColor;
            drawingsettings.SimulationDotSize = SimulationDotSize;
            drawingsettings.NearestPointColor = NearestPointColor;
            drawingsettings.CoordinateSystemColor = CoordinateSystemColor;
            drawingsettings.MovementMagnetismRange = MovementMagnetismRange;
            drawingsettings.CrossHairColor = CrossHairColor;
            drawingsettings.MultiSelectedMovementsColor = MultiSelectedMovementsColor;
            drawingsettings.MultiSelectedRapidMovementsColor = MultiSelectedRapidMovementsColor;
            drawingsettings.SimulatedMovementColor = SimulatedMovementColor;
            drawingsettings.SimulatedRapidMovementColor = SimulatedRapidMovementColor;
            drawingsettings.MovementColor = MovementColor;
            drawingsettings.RapidMovementColor = RapidMovementColor;
            drawingsettings.NoProgrammedMovementColor = NoProgrammedMovementColor;
            // After this line each of the 19 settings has been written to the returned object at
            // least once; some are assigned more than once with the same value.
            drawingsettings.RapidMovementLineThickness = RapidMovementLineThickness;

            return drawingsettings;
        }

        #endregion Methods
    }
}
