// The name checks the G974 engraving assistant finds its parameters with (DisplayParameters): each compares
// the parameter's name with the text read for the number in the check's name.
using System;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant
    {
        internal sealed partial class PredicateCache
        {
            public static readonly PredicateCache Instance = new PredicateCache();

            internal bool IsOptionSet131664Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(131664));
            }

            internal bool IsOptionSet135078Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135078));
            }

            internal bool IsOptionSet135105Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135105));
            }

            internal bool IsOptionSet135130Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135130));
            }

            internal bool IsOptionSet135143Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135143));
            }

            internal bool IsOptionSet135158Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135158));
            }

            internal bool IsOptionSet135173Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135173));
            }

            internal bool IsOptionSet135188Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135188));
            }

            internal bool IsOptionSet135203Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135203));
            }

            internal bool IsOptionSet135218Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135218));
            }

            internal bool IsOptionSet135233Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135233));
            }

            internal bool IsOptionSet135248Alt(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135248));
            }

            internal bool IsOptionSet135569(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135569));
            }

            internal bool IsOptionSet135594(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), StringResources.ReadInternedString(135594));
            }

            internal bool IsEngravingRule01(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(1));
            }

            internal bool IsEngravingRule02(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(2));
            }

            internal bool IsEngravingRule03(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(3));
            }

            internal bool IsEngravingRule04(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(4));
            }

            internal bool IsEngravingRule05(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(5));
            }

            internal bool IsEngravingRule06(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(6));
            }

            internal bool IsEngravingRule07(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(7));
            }

            internal bool IsEngravingRule08(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(8));
            }

            internal bool IsEngravingRule09(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(9));
            }

            internal bool IsEngravingRule10(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(10));
            }

            internal bool IsEngravingRule11(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(11));
            }

            internal bool IsEngravingRule12(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(12));
            }

            internal bool IsEngravingRule13(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(13));
            }

            internal bool IsEngravingRule14(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(14));
            }

            internal bool IsEngravingRule15(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(15));
            }

            internal bool IsEngravingRule16(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(16));
            }

            internal bool IsEngravingRule17(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(17));
            }

            internal bool IsEngravingRule18(AssistantParameter parameter)
            {
                return InstanceHolder1182.Invoke(CalmCobble.Call(parameter), ReadEngravingRuleName(18));
            }

            // The names the engraving rules compare with are not part of the source.
            private static string ReadEngravingRuleName(int _Rule)
            {
                throw new NotSupportedException("The name of engraving rule " + _Rule + " is not available.");
            }

        }
    }
}
