// The trajectory viewer settings fill the plot's drawing settings; the click hit box is the plot's
// MovementClickHitBoxSize.
using ISOPlot2D;

namespace Obnotec.TISIS.Settings.Configuration
{
    internal static class DrawingSettingsNames
    {
        extension(DrawingSettings _Settings)
        {
            public int ClickHitBoxSize
            {
                get { return _Settings.MovementClickHitBoxSize; }
                set { _Settings.MovementClickHitBoxSize = value; }
            }
        }
    }
}
