// The time caches (TimeCacheUpdater) read the unit system of the part a channel's
// text belongs to.
using System.Linq;
using ICSharpCode.AvalonEdit.Document;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    internal static class TextDocumentPart
    {
        extension(TextDocument _Text)
        {
            /// <summary>The part of the open document one of whose channel editors shows this text (null when none does).</summary>
            public PartFile Part
            {
                get
                {
                    MainViewModel mainViewModel = MainViewModel.Instance;
                    if (mainViewModel == null || mainViewModel.Documents == null || _Text == null)
                    {
                        return null;
                    }
                    ProgramDocumentBase document = mainViewModel.Documents.OfType<ProgramDocumentBase>()
                        .FirstOrDefault(_Document => _Document.ProgramEditors != null && _Document.ProgramEditors.Any(_Editor => _Editor != null && _Editor.Document == _Text));
                    return document?.Part;
                }
            }
        }

        extension(PartFile _Part)
        {
            /// <summary>The unit system of the part (<see cref="PartInfos.Unit"/>).</summary>
            public EnumUnit UnitSystem => _Part.PartInfos.Unit;
        }
    }
}
