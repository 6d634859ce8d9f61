/*
 * Anything that renders itself onto a given drawing component.
 */
using ISOTracer.Drawing.Components;

namespace ISOTracer.Drawing
{
    interface IDrawable
    {
        void Draw(DrawingComponent _DrawingComponent);
    }
}
