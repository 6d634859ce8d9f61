/*
 * Holds the colours, sizes and line thicknesses used to draw a 2D plot of movements, with most
 * colours paired with a brush property built from them. The constructor fills most values through
 * ResetDefault, which can be called again later to restore them. Brush properties are computed on
 * each read. A brush read after a colour change shows the new colour, but a brush kept from an
 * earlier read keeps the old one.
 */
using System.Windows.Media;

namespace ISOPlot2D
{
    public class DrawingSettings
    {
        /// <summary>
        /// Runs ResetDefault so a new instance starts with the same values it would have after a
        /// reset.
        /// </summary>
        public DrawingSettings()
        {

            ResetDefault();
        }

        /// <summary>
        /// ResetDefault never assigns this flag, so it is false after construction, and a reset
        /// keeps whatever value was set.
        /// </summary>
        public bool DisplayProgrammedTrajectory { get; set; }
        /// used to draw extruded lines
        public Color MultiSelectedMovementsColor { get; set; }
        public SolidColorBrush MultiSelectedMovementsBrush => new SolidColorBrush(this.MultiSelectedMovementsColor);
        public Color MultiSelectedRapidMovementsColor { get; set; }
        public SolidColorBrush MultiSelectedRapidMovementsBrush => new SolidColorBrush(this.MultiSelectedRapidMovementsColor);



        public int AxisArrowSize { get; set; }
        public int GraphFontSize { get; set; }
        public int MovementClickHitBoxSize { get; set; }

        /// <summary>
        /// ResetDefault does not assign this colour, so a reset leaves any start background colour
        /// set earlier in place.
        /// </summary>
        public Color StartBackgroundColor { get; set; }

        public SolidColorBrush StartBackgroundBrush => new SolidColorBrush(this.StartBackgroundColor);

        public Color EndBackgroundColor { get; set; }
        public SolidColorBrush EndBackgroundBrush => new SolidColorBrush(this.EndBackgroundColor);

        // used to draw line between start and end point of a movement
        public Color SimulatedMovementColor { get; set; }
        public SolidColorBrush SimulatedMovementBrush => new SolidColorBrush(this.SimulatedMovementColor);

        // used to draw line between start and end point of a rapid movement
        public Color SimulatedRapidMovementColor { get; set; }
        public SolidColorBrush SimulatedRapidMovementBrush => new SolidColorBrush(this.SimulatedRapidMovementColor);



        public Color CoordinateSystemColor { get; set; }
        /// <summary>
        /// This brush reads NoProgrammedMovementColor, declared on the next line, while
        /// CoordinateSystemBrush below reads CoordinateSystemColor.
        /// </summary>
        public SolidColorBrush NoProgrammedMovementBrush => new SolidColorBrush(this.NoProgrammedMovementColor);

        public Color NoProgrammedMovementColor { get; set; }
        public SolidColorBrush CoordinateSystemBrush => new SolidColorBrush(this.CoordinateSystemColor);

        // drawn line between start and end point of programmed movement( without isosim simulation)
        public Color MovementColor { get; set; }
        public SolidColorBrush MovementBrush => new SolidColorBrush(this.MovementColor);
        public Color RapidMovementColor { get; set; }
        public SolidColorBrush RapidMovementBrush => new SolidColorBrush(this.RapidMovementColor);
        public int RapidMovementLineThickness { get; set; }
        public int MovementLineThickness { get; set; }


        public Color CrossHairColor { get; set; }
        public SolidColorBrush CrossHairBrush => new SolidColorBrush(this.CrossHairColor);

        public int MovementMagnetismRange { get; set; }

        public Color NearestPointColor { get; set; }
        public SolidColorBrush NearestPointBrush => new SolidColorBrush(this.NearestPointColor);

        public float SimulationDotSize { get; set; }

        /// <summary>
        /// Overwrites every assigned setting with its default, so earlier customisations of those
        /// settings are lost, while unassigned ones keep their values.
        /// </summary>
        public void ResetDefault()
        {
            // Both multi-selected colours and SimulatedRapidMovementColor share HotPink by
            // default, so these movements look the same until one colour is changed.
            this.MultiSelectedMovementsColor = Colors.HotPink;
            this.MultiSelectedRapidMovementsColor = Colors.HotPink;

            this.SimulatedMovementColor = Colors.Aqua;
            this.SimulatedRapidMovementColor = Colors.HotPink;


            this.EndBackgroundColor = Colors.White;

            this.CoordinateSystemColor = Colors.Black;
            this.RapidMovementColor = Colors.DarkSlateGray;
            this.NoProgrammedMovementColor = Colors.DarkSlateGray;
            this.MovementColor = Colors.Black;

            this.NearestPointColor = Colors.Red;
            this.CrossHairColor = Colors.Yellow;

            this.GraphFontSize = 12;
            this.MovementLineThickness = 2;
            this.RapidMovementLineThickness = 2;
            this.MovementClickHitBoxSize = 12;
            this.AxisArrowSize = 20;
            this.MovementMagnetismRange = 36;
            // SimulationDotSize is the only float setting, so fractional sizes such as 1.5 are
            // possible here but not for the int sizes above.
            this.SimulationDotSize = 1.5f;
        }

    }


}
