using System;
using ISOTextEditor;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>
        /// State of one help-function lookup (<see cref="ResolveFunctionAndRefresh"/> runs on it): the
        /// document, the editor, the text offset looked up and the display refresh callback.
        /// </summary>
        private sealed partial class FunctionLookupContext
        {
            internal ProgramDocumentBase Document;

            internal ProgramEditor Editor;

            internal int Index;

            internal Action Callback;
        }
    }
}
