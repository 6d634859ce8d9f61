// The argument codes the G953 thread milling assistant finds its parameters with, and the values and labels
// of its choices.
// Their texts are not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G953_ThreadMillingModeAssistant
    {
        private static string CODEPARAMETER { get { throw new NotSupportedException("Parameter key CODEPARAMETER is not available."); } }
        private static string CODEPARAMETERADD { get { throw new NotSupportedException("Parameter key CODEPARAMETERADD is not available."); } }
        private static string CODEPARAMETERRP { get { throw new NotSupportedException("Parameter key CODEPARAMETERRP is not available."); } }
        private static string CODEPARAMETERSC { get { throw new NotSupportedException("Parameter key CODEPARAMETERSC is not available."); } }
        private static string CODEPARAMETERSL { get { throw new NotSupportedException("Parameter key CODEPARAMETERSL is not available."); } }
        private static string CODEPARAMETERSP { get { throw new NotSupportedException("Parameter key CODEPARAMETERSP is not available."); } }
        private static string CODEPARAMETERTOOLROTATION { get { throw new NotSupportedException("Parameter key CODEPARAMETERTOOLROTATION is not available."); } }
        private static string CODEPARAMETERUP { get { throw new NotSupportedException("Parameter key CODEPARAMETERUP is not available."); } }
        private static string AXIAL { get { throw new NotSupportedException("Value or label AXIAL is not available."); } }
        private static string CLOCKWISE { get { throw new NotSupportedException("Value or label CLOCKWISE is not available."); } }
        private static string CONTINUOUS { get { throw new NotSupportedException("Value or label CONTINUOUS is not available."); } }
        private static string COUNTERCLOCKWISE { get { throw new NotSupportedException("Value or label COUNTERCLOCKWISE is not available."); } }
        private static string FRONTAL { get { throw new NotSupportedException("Value or label FRONTAL is not available."); } }
        private static string LABELAXIAL { get { throw new NotSupportedException("Value or label LABELAXIAL is not available."); } }
        private static string LABELCLOCKWISE { get { throw new NotSupportedException("Value or label LABELCLOCKWISE is not available."); } }
        private static string LABELCONTINUOUS { get { throw new NotSupportedException("Value or label LABELCONTINUOUS is not available."); } }
        private static string LABELCOUNTERCLOCKWISE { get { throw new NotSupportedException("Value or label LABELCOUNTERCLOCKWISE is not available."); } }
        private static string LABELFRONTAL { get { throw new NotSupportedException("Value or label LABELFRONTAL is not available."); } }
        private static string LABELSELECTED { get { throw new NotSupportedException("Value or label LABELSELECTED is not available."); } }
        private static string LABELXX { get { throw new NotSupportedException("Value or label LABELXX is not available."); } }
        private static string LABELYY { get { throw new NotSupportedException("Value or label LABELYY is not available."); } }
        private static string SELECTED { get { throw new NotSupportedException("Value or label SELECTED is not available."); } }
        private static string XX { get { throw new NotSupportedException("Value or label XX is not available."); } }
        private static string YY { get { throw new NotSupportedException("Value or label YY is not available."); } }
    }
}
