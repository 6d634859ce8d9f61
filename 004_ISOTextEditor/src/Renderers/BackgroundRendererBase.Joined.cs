namespace ISOTextEditor.Renderers
{
    public abstract partial class BackgroundRendererBase
    {
        /// <summary>The declared Settings.</summary>
        protected ISOTextEditor.Settings.TextEditorSettings m_Settings => Settings;
    }
}
