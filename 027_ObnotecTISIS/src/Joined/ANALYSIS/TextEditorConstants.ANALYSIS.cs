// The offset of the first program editor in the error offsets the error list
// (AdvancedProgramingErrorControl.SelectInEditor) subtracts: a packed constant the sources do not
// give, so its reader throws.
using System;

namespace Obnotec.TISIS.Controls.ProgramingError
{
    internal static class TextEditorConstants
    {
        internal static int OFFSETPROGRAM
        {
            get { throw new NotSupportedException("TextEditorConstants.OFFSETPROGRAM is not available."); }
        }
    }
}
