// The other half of the partial machine class: its axis, spindle and rule names.
// Names a sibling machine spells (077 SwissDT26_6Base: "X1", "X2", "C1", "C"; 065 SwissDT26_5:
// the bush-type rule "A13", same codes 2, 3/3.1 and 100) are joined to that spelling; the others
// are the product's hidden strings, and every read of them throws NotSupportedException.
using System;

namespace TISIS.Machines.SwissDT26NCE_5_S
{
    public partial class SwissDT26NCE_5_S
    {
        private const string StrAxisX1 = "X1";
        private const string StrAxisX2 = "X2";
        private const string StrAxisC1 = "C1";
        private const string StrAxisC = "C";
        private const string StrModifyBushType = "A13";

        private static string Hidden => throw new NotSupportedException("SwissDT26NCE_5_S: the value is not available.");

        private static string StrAxisM1 => Hidden;
        private static string StrAxisM1_2 => Hidden;
        private static string StrAxisC1Incr => Hidden;
        private static string StrAxisSS => Hidden;
        private static string StrAxisZSM => Hidden;
        private static string StrMachineSM => Hidden;
    }
}
