/*
 * Shows a single-channel ISO program editor that paints two background layers: one for the current
 * line and one for analyzer errors. The view is redrawn when the control loads and when the
 * attached program editor reports a CurrentLine change.
 */
using ISOTextEditor;
using ISOTextEditor.Renderers;
using System.Windows;
using System.ComponentModel;

namespace Obnotec.TISIS.Controls.GanttDiagram
{
    public class EditOperationTextEditor : SingleChannelISOEditorBase
    {
        #region [--- UI Elements ---]
        private HighlightISOAnalyzerErrorsRenderer m_ErrorsRenderer;
        private HighlightCurrentLineBackgroundRenderer m_HighlightCurrentLineRenderer;
        #endregion

        #region [--- Construction ---]

        public EditOperationTextEditor()
        {
            // Redraws once the control is loaded, so the highlights appear without waiting for a
            // CurrentLine change.
            Loaded += EditOperationTextEditor_Loaded;
        }
        #endregion


        void M_Editor_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only CurrentLine changes cause a redraw, so the current-line highlight follows the
            // editor. Other property changes are ignored here.
            if (e.PropertyName == "CurrentLine")
            {
                RefreshView();
            }
        }

        public override void Initialize(ISOTextEditor.ProgramEditor _Editor, ISOTextEditor.Settings.TextEditorSettings _Settings, int _DisplayStartLine = -1, int _DisplayEndLine = -1)
        {
            base.Initialize(_Editor, _Settings, _DisplayStartLine, _DisplayEndLine);
            // The subscription is added after the base initialization.
            m_Editor.PropertyChanged += new PropertyChangedEventHandler(M_Editor_PropertyChanged);
        }

        #region [--- Message Handlers ---]

        void EditOperationTextEditor_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshView();
        }
        #endregion

        #region [--- Overridable Members ---]

        protected override void InitializeEditor()
        {
            // Both renderers get the same m_Editor and Settings as the rest of the control. The
            // current-line renderer is added to the collection before the error renderer.
            m_HighlightCurrentLineRenderer = new HighlightCurrentLineBackgroundRenderer(m_Editor, Settings);
            TextArea.TextView.BackgroundRenderers.Add(m_HighlightCurrentLineRenderer);
            m_ErrorsRenderer = new HighlightISOAnalyzerErrorsRenderer(m_Editor, Settings);
            TextArea.TextView.BackgroundRenderers.Add(m_ErrorsRenderer);
        }

        #endregion
    }
}
