// The picture sizes of the assistant image control (normal and extended mode). Their values are packed
// constants that do not stand in the sources: each is read through a throwing stand-in (NotSupportedException).
using System;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    public partial class AssistantImageControl
    {
        private static int AssistantImageWidthNormalMode
        {
            get { throw new NotSupportedException("Packed constant AssistantImageWidthNormalMode is not available."); }
        }

        private static int AssistantImageHeightNormalMode
        {
            get { throw new NotSupportedException("Packed constant AssistantImageHeightNormalMode is not available."); }
        }

        private static int AssistantImageWidthExtendedMode
        {
            get { throw new NotSupportedException("Packed constant AssistantImageWidthExtendedMode is not available."); }
        }

        private static int AssistantImageHeightExtendedMode
        {
            get { throw new NotSupportedException("Packed constant AssistantImageHeightExtendedMode is not available."); }
        }
    }
}
