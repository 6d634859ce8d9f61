// The texts the sub-program document view shows (packed texts: the reader throws).
using System;

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    internal static class ClepsyderResource
    {
        internal static string UnsavedDocument { get { throw new NotSupportedException("Packed text ClepsyderResource.UnsavedDocument is not available."); } }
        internal static string QuestionBeforeClosing { get { throw new NotSupportedException("Packed text ClepsyderResource.QuestionBeforeClosing is not available."); } }
    }
}
