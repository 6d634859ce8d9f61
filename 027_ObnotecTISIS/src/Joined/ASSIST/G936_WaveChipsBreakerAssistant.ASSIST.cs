// The name checks of the G936 wave chips breaker assistant (DisplayParameters) that its other parts do not
// hold: each compares the parameter's name with the text read for the number in the check's name.
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G936_WaveChipsBreakerAssistant
    {
        internal sealed partial class ParameterChecks
        {
            internal static readonly ParameterChecks Instance = new ParameterChecks();

            internal bool CheckCode134764(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134764));
            }

            internal bool CheckCode134777(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134777));
            }

            internal bool CheckCode134790(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134790));
            }

            internal bool CheckCode134803(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134803));
            }

            internal bool CheckCode134816(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134816));
            }

            internal bool CheckCode134829(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134829));
            }

            internal bool CheckCode134842(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134842));
            }

            internal bool CheckCode134855(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134855));
            }

            internal bool CheckCode134868(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), StringResources.ReadInternedString(134868));
            }

            internal bool CheckFlag02(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(2));
            }

            internal bool CheckFlag03(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(3));
            }

            internal bool CheckFlag04(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(4));
            }

            internal bool CheckFlag05(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(5));
            }

            internal bool CheckFlag06(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(6));
            }

            internal bool CheckFlag07(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(7));
            }

            internal bool CheckFlag08(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(8));
            }

            internal bool CheckFlag09(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(9));
            }

            internal bool CheckFlag10(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(10));
            }

            internal bool CheckFlag11(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(11));
            }

            internal bool CheckFlag12(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(12));
            }

            internal bool CheckFlag13(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(13));
            }

            internal bool CheckFlag14(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(14));
            }

            internal bool CheckFlag15(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(15));
            }

            internal bool CheckFlag16(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(16));
            }

            internal bool CheckFlag17(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(17));
            }

            internal bool CheckFlag18(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(18));
            }

            internal bool CheckFlag19(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(19));
            }

            internal bool CheckFlag20(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(20));
            }

            internal bool CheckFlag21(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(21));
            }

            internal bool CheckFlag22(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(22));
            }

            internal bool CheckFlag23(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(23));
            }

            internal bool CheckFlag24(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(24));
            }

            internal bool CheckFlag25(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(25));
            }

            internal bool CheckFlag26(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(26));
            }

            internal bool CheckFlag27(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(27));
            }

            internal bool CheckFlag28(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(28));
            }

            internal bool CheckFlag29(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(29));
            }

            internal bool CheckFlag30(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(30));
            }

            internal bool CheckFlag31(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(31));
            }

            internal bool CheckFlag32(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(32));
            }

            internal bool CheckFlag33(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(33));
            }

            internal bool CheckFlag34(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(34));
            }

            internal bool CheckFlag35(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(35));
            }

            internal bool CheckFlag36(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(36));
            }

            internal bool CheckFlag37(AssistantParameter parameter)
            {
                return InstanceHolder1182.AreEqual(CalmCobble.GetName(parameter), ReadFlagName(37));
            }

            // The names the flag checks compare with are not part of the source.
            private static string ReadFlagName(int _Flag)
            {
                throw new System.NotSupportedException("The name of check flag " + _Flag + " is not available.");
            }

        }
    }
}
