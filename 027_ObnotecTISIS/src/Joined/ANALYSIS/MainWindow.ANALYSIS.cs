// A compile error of the table generation is shown with the generator's errors
// (GeneratorOutput) and the text view of the editor it belongs to (its plot) is redrawn
// (DocumentGenerator.GenerateSolo: MainWindow.AddError(editor.Editor.Plot, exception)).
using System.Collections.Generic;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Rendering;
using Obnotec.TISIS.ProgramingError;
using TISIS.Generator.Exception;

namespace Obnotec.TISIS
{
    public partial class MainWindow
    {
        /// <summary>Adds the generator error to the generator's errors and redraws the view it belongs to.</summary>
        public static void AddError(TextView _Plot, GeneratorException _Exception)
        {
            GeneratorError error = new GeneratorError();
            error.Errors = new List<GeneratorException> { _Exception };
            GeneratorOutput.GetCurrent().Add(error);
            if (_Plot != null)
            {
                _Plot.Redraw();
            }
        }
    }

    internal static class TextEditorPlot
    {
        extension(TextEditor _Editor)
        {
            /// <summary>The view the editor's text and its marks are drawn in (TextArea.TextView).</summary>
            public TextView Plot => _Editor.TextArea?.TextView;
        }
    }
}
