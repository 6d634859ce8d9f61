/*
 * Holds the drawing extents, margin, origin and scale of a DXF background as a value type that
 * always reports its background type as Dxf.
 */
using ISOTracer.Data.Background;
using System.Windows;

namespace ISOTracer.Controls.Background.Infos
{
    public struct DxfInfo : IAdditionalViewInfo
    {
        public Vector MaximumDrawingExtents { get; set; }
        public Vector MinimumDrawingExtents { get; set; }
        public Vector Margin { get; set; }
        public Vector Origin { get; set; }
        public double Scale { get; set; }

        public EnumBackgroundType BackgroundType => EnumBackgroundType.Dxf;
    }
}
