// The texts the SwissDECO part manipulator assistant reads as Resources.Resources.X (its own resource set).
// The texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G923_SwissDECO_PartManipulatorManagementAssistant
    {
        private static readonly PartManipulatorTexts Resources = new PartManipulatorTexts();

        private sealed class PartManipulatorTexts
        {
            internal PartManipulatorTexts Resources { get { return this; } }

            internal string Backward_TXT { get { throw new NotSupportedException("Resource Backward_TXT is not available."); } }
            internal string CLOSE_TXT { get { throw new NotSupportedException("Resource CLOSE_TXT is not available."); } }
            internal string NO_TXT { get { throw new NotSupportedException("Resource NO_TXT is not available."); } }
            internal string OPEN_TXT { get { throw new NotSupportedException("Resource OPEN_TXT is not available."); } }
            internal string REQUIRED { get { throw new NotSupportedException("Resource REQUIRED is not available."); } }
            internal string STRING_ISO_923_No_I067_1_Alias { get { throw new NotSupportedException("Resource STRING_ISO_923_No_I067_1_Alias is not available."); } }
            internal string STRING_ISO_923_No_I067_2_Alias { get { throw new NotSupportedException("Resource STRING_ISO_923_No_I067_2_Alias is not available."); } }
            internal string YES_TXT { get { throw new NotSupportedException("Resource YES_TXT is not available."); } }
        }
    }
}
