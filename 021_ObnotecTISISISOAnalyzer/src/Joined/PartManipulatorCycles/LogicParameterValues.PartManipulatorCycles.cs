// Values of the machine logic outputs the G923 EvoDECO16 variant sets and names in its messages; hidden constants
// (its post-processor sibling G923_PP_EvoDECO16 reads its own through hidden ids), so every read throws.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Outputs of the machine logic (x_/y_: the outputs of the off and on states; s_: the label of the device in messages).</summary>
    internal static partial class LogicParameterValues
    {
        internal static int x_Ejector { get { throw HiddenOutput(nameof(x_Ejector)); } }
        internal static int y_Ejector { get { throw HiddenOutput(nameof(y_Ejector)); } }
        internal static string s_Ejector { get { throw HiddenOutput(nameof(s_Ejector)); } }
        internal static int x_RecuperatorOfParts { get { throw HiddenOutput(nameof(x_RecuperatorOfParts)); } }
        internal static int y_RecuperatorOfParts { get { throw HiddenOutput(nameof(y_RecuperatorOfParts)); } }
        internal static string s_RecuperatorOfPart { get { throw HiddenOutput(nameof(s_RecuperatorOfPart)); } }

        private static NotSupportedException HiddenOutput(string _Name)
        {
            return new NotSupportedException("The logic value " + _Name + " is a hidden constant.");
        }
    }
}
