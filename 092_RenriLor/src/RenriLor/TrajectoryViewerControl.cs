namespace RenriLor
{
    /// <summary>
    /// Default values of the TrajectoryViewer dependency properties: the values the viewer's parts
    /// start with themselves (MovementGraphView, MovementSimulator, AxisNames), so that a property
    /// left unset agrees with what is drawn.
    /// </summary>
    internal static class TrajectoryViewerControl
    {
        /// <summary>Size of the graph font (MovementGraphView builds its glyphs at 16).</summary>
        internal const float DefaultGraphFontSize = 16f;

        /// <summary>Feed move line width (MovementGraphView: ZoomLevel = 1).</summary>
        internal const float DefaultMovementLineThickness = 1f;

        /// <summary>Rapid move line width (MovementGraphView: MovementLineWidth = 3).</summary>
        internal const float DefaultRapidMovementLineThickness = 3f;

        /// <summary>Axis arrow head size in pixels (MovementGraphView gives its axes 50).</summary>
        internal const int DefaultAxisArrowSize = 50;

        /// <summary>Snapping range in pixels (MovementGraphView: 10).</summary>
        internal const int DefaultMovementMagnetismRange = 10;

        /// <summary>Simulation speed factor (MovementSimulator: 5).</summary>
        internal const double DefaultSimulationTimeInterval = 5;

        /// <summary>Size of the simulation dot (MovementSimulator: 8).</summary>
        internal const float DefaultSimulationDotSize = 8f;

        internal static string DefaultHorizontalAxisName
        {
            get { return AxisNames.Default_HorizontalAxisName; }
        }

        internal static string DefaultVerticalAxisName
        {
            get { return AxisNames.Default_VerticalAxisName; }
        }

        /// <summary>MovementGraphView starts with both axes hidden.</summary>
        internal const bool DefaultShowHorizontalAxis = false;

        internal const bool DefaultShowVerticalAxis = false;

        /// <summary>MovementSimulator starts in continuous (not step by step) simulation.</summary>
        internal const bool DefaultIsStepByStepSimulation = false;

        /// <summary>The zoom counter starts where ZoomFactorControlInternal starts: 0.</summary>
        internal const double DefaultZoomFactor = 0;

        /// <summary>No part of the viewer gives a click hit box size: 0 (the click must hit the path).</summary>
        internal const int DefaultMovementClickHitBoxSize = 0;
    }
}
