// Defaults the trajectory viewer settings reset to (TrajectoryViewerSettings.ResetDefault): the sizes are
// those the plotting component (ISOPlot2D.DrawingSettings.ResetDefault) starts with; every colour falls
// back to the single TisisColors.Default.
using System.Windows.Media;

namespace Obnotec.TISIS
{
    public static class GlobalConst
    {
        public const int Default_GraphFontSize = 12;
        public const int Default_AxisArrowSize = 20;
        public const int Default_MovementClickHitBoxSize = 12;
        public const float Default_SimulationDotSize = 1.5f;
        public const int Default_MovementLineThickness = 2;
        public const int Default_RapidMovementLineThickness = 2;
        public const int Default_MovementMagnetismRange = 36;
    }

    public static class TisisColors
    {
        /// <summary>The colour a reset gives every trajectory colour.</summary>
        public static readonly Color Default = Colors.Black;
    }

    /// <summary>Event ids and categories the settings manager logs under (event log id, category).</summary>
    public static class SDLTMLogEntry
    {
        public const int EventApplicationId_SettingsManagement = 1;
        public const short EventCategory_SettingsManagement = 1;
    }
}
