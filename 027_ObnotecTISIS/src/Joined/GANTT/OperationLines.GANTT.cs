// The operation element's drop code (OperationElement.OperationCanvasDrop) reads an operation's
// StartLine/EndLine as line numbers (Zones.IndexAtLine, Document.GetLineByNumber, ScrollToLine),
// while 004's extension of these names gives text offsets for the editor's own callers (TimeMargin).
// Declared in the element's namespace, these line numbers are found before 004's offsets.
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Components
{
    internal static class OperationLines
    {
        extension(Operation _Operation)
        {
            /// <summary>Number (1-based) of the line the operation starts on in its channel's editor.</summary>
            public int StartLine => LineOf(_Operation, _Operation.StartOffset);

            /// <summary>Number (1-based) of the line the operation ends on in its channel's editor.</summary>
            public int EndLine => LineOf(_Operation, _Operation.EndOffset);
        }

        /// <summary>The line holding <paramref name="_Offset"/> in the document of the open editor of the operation's channel (1: no such editor).</summary>
        private static int LineOf(Operation _Operation, int _Offset)
        {
            MainViewModel main = MainViewModel.Instance;
            if (main == null || main.Documents == null || _Operation.ProgramChannel == null)
                return 1;
            ISOTextEditor.ProgramEditor editor = main.Documents.OfType<ProgramDocumentBase>().Where(_Doc => _Doc.Content != null && _Doc.Content.ProgramEditors != null).SelectMany(_Doc => _Doc.Content.ProgramEditors).FirstOrDefault(_Editor => _Editor.ProgramChannel == _Operation.ProgramChannel);
            if (editor == null || editor.Document == null)
                return 1;
            int offset = System.Math.Max(0, System.Math.Min(_Offset, editor.Document.TextLength));
            return editor.Document.GetLineByOffset(offset).LineNumber;
        }
    }
}
