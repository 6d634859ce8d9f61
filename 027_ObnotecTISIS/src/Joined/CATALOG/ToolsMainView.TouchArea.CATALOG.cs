using System;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>
    /// The packed sizes of the touch box and of the margin around the tool text boxes the tools
    /// view's touch handler compares: their values are not available, so each read throws.
    /// </summary>
    public partial class ToolsMainView
    {
        private static float cClickedBoxWidth
        {
            get { throw new NotSupportedException("Packed constant cClickedBoxWidth is not available."); }
        }

        private static float cClickedBoxHeight
        {
            get { throw new NotSupportedException("Packed constant cClickedBoxHeight is not available."); }
        }

        private static float cTouchedTrackableTextBoxWidth
        {
            get { throw new NotSupportedException("Packed constant cTouchedTrackableTextBoxWidth is not available."); }
        }

        private static float cTouchedTrackableTextBoxHeight
        {
            get { throw new NotSupportedException("Packed constant cTouchedTrackableTextBoxHeight is not available."); }
        }
    }
}
