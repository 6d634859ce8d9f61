/*
 * Base for AvalonEdit background renderers: subclasses supply the drawing and the target layer.
 */
using ICSharpCode.AvalonEdit.Rendering;
using System.Windows.Media;

namespace Obnotec.TISISDiff.Renderer {
    public abstract class BackgroundRendererBase : IBackgroundRenderer {
        public abstract void Draw(TextView _TextView, DrawingContext _DrawingContext);
        public abstract KnownLayer Layer { get; }
    }
}
