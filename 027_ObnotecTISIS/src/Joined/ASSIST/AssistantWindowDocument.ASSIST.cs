// What the assistant window hands the assistant factory: the document
// (_Doc.Document: the program document itself), its current part file, the part's information as
// EtherCATInfo (the factory reads the unit from it) and the part's feed rate, which the part file
// model does not hold (null: the factory does not read it).
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    internal static class AssistantWindowDocumentNames
    {
        extension(ProgramDocumentBase _Document)
        {
            /// <summary>The document the window's assistants edit (the program document itself).</summary>
            public ProgramDocumentBase Document
            {
                get { return _Document; }
            }
        }

        extension(PartFile _File)
        {
            /// <summary>The part's information the assistants are created with (its unit).</summary>
            public PartInfos EtherCATInfo
            {
                get { return _File.PartInfos; }
            }

            /// <summary>The part's feed rate: the part file holds none (the assistant factory does not read it).</summary>
            public double? Feedrate
            {
                get { return null; }
            }
        }
    }
}
