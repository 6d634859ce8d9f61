/*
 * Bundles the drawing context, the fixed and dynamic drawing settings and the canvas size into one
 * object that is passed to drawable elements when they render. OriginDrawingComponent adds an
 * IsInPlacement flag on top of the same five values.
 */
using System.Windows;
using System.Windows.Media;
using ISOTracer.Data.Settings;

namespace ISOTracer.Drawing.Components
{
    public class DrawingComponent
    {
        public DrawingComponent(DrawingContext _DrawingContext, DrawingSettings _Settings, DynamicSettings _DynamicSettings, double _Width, double _Height)
        {
            DrawingContext = _DrawingContext;
            Settings = _Settings;
            DynamicSettings = _DynamicSettings;
            Width = _Width;
            Height = _Height;
        }

        public DrawingContext DrawingContext { get; set; }

        public DrawingSettings Settings { get; set; }

        public DynamicSettings DynamicSettings { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }
    }

    public class OriginDrawingComponent : DrawingComponent
    {
        /// <summary>
        /// Copies the five shared values from an existing component so that an origin-specific
        /// component can be made from a general one; IsInPlacement is left at its default of false.
        /// </summary>
        public OriginDrawingComponent(DrawingComponent _DrawingComponent) : base(_DrawingComponent.DrawingContext, _DrawingComponent.Settings, _DrawingComponent.DynamicSettings, _DrawingComponent.Width, _DrawingComponent.Height)
        {
        }

        public OriginDrawingComponent(DrawingContext _DrawingContext, DrawingSettings _Settings, DynamicSettings _DynamicSettings, double _Width, double _Height, bool _IsInPlacement) : base(_DrawingContext, _Settings, _DynamicSettings, _Width, _Height)
        {
            IsInPlacement = _IsInPlacement;
        }

        public bool IsInPlacement { get; set; }
    }
}
