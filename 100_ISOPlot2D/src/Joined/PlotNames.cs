using System.Windows.Media;

// Members the plot control and PlotTools call on this part's own DrawingSettings and
// SimulationPlayer under other names than those the classes declare (told in each summary).
namespace ISOPlot2D
{
    /// <summary>Members of the drawing settings and the simulation player under the names the plot uses.</summary>
    public static class PlotNames
    {
        extension(DrawingSettings _Settings)
        {
            /// <summary>Background of the plot (the declared EndBackgroundColor, the one ResetDefault sets).</summary>
            public Color BackgroundColor => _Settings.EndBackgroundColor;

            /// <summary>Colour of the simulated trail and its dot (the declared SimulatedMovementColor).</summary>
            public Color SimulationColor => _Settings.SimulatedMovementColor;

            /// <summary>Colour of the marker on the point nearest the cursor (the declared NearestPointColor).</summary>
            public Color TrackerColor => _Settings.NearestPointColor;

            /// <summary>Colour of the axes (the declared CoordinateSystemColor).</summary>
            public Color AxisColor => _Settings.CoordinateSystemColor;

            /// <summary>Thickness of the axis lines: the settings hold none, so the axes keep the 1 of the control's axis lines.</summary>
            public double AxisThickness => 1;

            /// <summary>Thickness of the simulated trail, half the size of its dot (the declared SimulationDotSize).</summary>
            public float LineThickness => _Settings.SimulationDotSize;

            /// <summary>Colour of a feed movement (the declared MovementColor).</summary>
            public Color GetBrushColorByMovement()
            {
                return _Settings.MovementColor;
            }

            /// <summary>Colour of a rapid movement (the declared RapidMovementColor).</summary>
            public Color GetMovementColorNotMoved()
            {
                return _Settings.RapidMovementColor;
            }

            /// <summary>Colour of a selected feed movement (the declared MultiSelectedMovementsColor).</summary>
            public Color GetMovementColorSelected()
            {
                return _Settings.MultiSelectedMovementsColor;
            }

            /// <summary>Colour of a selected rapid movement (the declared MultiSelectedRapidMovementsColor).</summary>
            public Color GetSelectedRapidMovementColor()
            {
                return _Settings.MultiSelectedRapidMovementsColor;
            }

            /// <summary>
            /// Colour of the line that links two groups of movements, a path no movement programs
            /// (the declared NoProgrammedMovementColor).
            /// </summary>
            public Color GetLinkingLineColor()
            {
                return _Settings.NoProgrammedMovementColor;
            }

            /// <summary>Thickness of a feed movement (the declared MovementLineThickness).</summary>
            public int GetMovementLineThickness()
            {
                return _Settings.MovementLineThickness;
            }

            /// <summary>Thickness of a rapid movement (the declared RapidMovementLineThickness).</summary>
            public int GetRapidMovementLineThickness()
            {
                return _Settings.RapidMovementLineThickness;
            }
        }

        extension(SimulationPlayer _Player)
        {
            /// <summary>Speed of the playback against real time (the declared TimeFactor).</summary>
            public double SpeedCompensation
            {
                get => _Player.TimeFactor;
                set => _Player.TimeFactor = value;
            }

            /// <summary>Puts the player at the given time (the declared SetAtTime).</summary>
            public void CurrentPosition(double _Time)
            {
                _Player.SetAtTime(_Time);
            }

            /// <summary>Plays until the given time (the declared PlayUntil).</summary>
            public void Start(double _UntilTime)
            {
                _Player.PlayUntil(_UntilTime);
            }
        }
    }
}
