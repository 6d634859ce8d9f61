/*
 * Defines the shared base for the editor's background renderers, keeping a settings object that
 * subclasses read brushes and highlight options from when AvalonEdit calls Draw.
 */
using ICSharpCode.AvalonEdit.Rendering;

namespace ISOTextEditor.Renderers
{
    public abstract partial class BackgroundRendererBase : IBackgroundRenderer
    {
        public BackgroundRendererBase(ISOTextEditor.Settings.TextEditorSettings _Settings)
        {
            this.Settings = _Settings;
        }

        /// <summary>
        /// Settable, so a renderer can be given a different settings instance after construction
        /// without being rebuilt.
        /// </summary>
        public ISOTextEditor.Settings.TextEditorSettings Settings { get; set; }

        public abstract void Draw(TextView textView, System.Windows.Media.DrawingContext drawingContext);

        public abstract KnownLayer Layer { get; }
    }
}
