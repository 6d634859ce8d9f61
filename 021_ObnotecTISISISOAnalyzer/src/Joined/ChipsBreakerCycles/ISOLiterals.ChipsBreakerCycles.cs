// Stand-ins for the hidden literals, settings and modal helpers G939_OscillationChipsBreaker and
// G944_EvoDECO2032_SwitchingSpindleTool read (ISOLiterals, CommonSettings, CommonMachineEnvironment, CommonModalValues,
// CommonEnums). Their values are not in the source and no caller determines their target: every read throws.
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static class ISOLiterals
    {
        internal static string LiteralModeG939Activation { get { throw NotAvailable("LiteralModeG939Activation"); } }
        internal static string LiteralModeG939OscillationFrequency { get { throw NotAvailable("LiteralModeG939OscillationFrequency"); } }
        internal static string LiteralModeG939OscillationAmplitude { get { throw NotAvailable("LiteralModeG939OscillationAmplitude"); } }
        internal static string LiteralModeG939OscillationAxis { get { throw NotAvailable("LiteralModeG939OscillationAxis"); } }
        internal static string LiteralModeG944Activation { get { throw NotAvailable("LiteralModeG944Activation"); } }
        internal static string LiteralCast { get { throw NotAvailable("LiteralCast"); } }
        internal static string LiteralErrorEmptyParameter { get { throw NotAvailable("LiteralErrorEmptyParameter"); } }
        internal static string LiteralWarnOutOfBoundParameters { get { throw NotAvailable("LiteralWarnOutOfBoundParameters"); } }
        internal static int VAL0 { get { throw NotAvailable("VAL0"); } }
        internal static int VAL1 { get { throw NotAvailable("VAL1"); } }
        internal static int VAL2 { get { throw NotAvailable("VAL2"); } }
        internal static int VAL10 { get { throw NotAvailable("VAL10"); } }
        internal static int VAL99 { get { throw NotAvailable("VAL99"); } }
        internal static double VAL0001 { get { throw NotAvailable("VAL0001"); } }
        internal static double VAL0002 { get { throw NotAvailable("VAL0002"); } }
        internal static double VAL0_5 { get { throw NotAvailable("VAL0_5"); } }
        internal static double VAL1_5 { get { throw NotAvailable("VAL1_5"); } }

        private static NotSupportedException NotAvailable(string _Name)
        {
            return new NotSupportedException("Literal " + _Name + " is not available.");
        }
    }

    internal static class CommonSettings
    {
        internal static int GetDeviceHoldingAxisIntoSpindle1(MacroFunctionBase _Function) { throw new NotSupportedException("Setting DeviceHoldingAxisIntoSpindle1 is not available."); }

        internal static int GetDeviceHoldingAxisIntoSpindle2(MacroFunctionBase _Function) { throw new NotSupportedException("Setting DeviceHoldingAxisIntoSpindle2 is not available."); }
    }

    internal static class CommonMachineEnvironment
    {
        internal static double ConvertToDeviceFormat(double _Value) { throw new NotSupportedException("The target of CommonMachineEnvironment.ConvertToDeviceFormat is not determined."); }
    }

    internal static class CommonModalValues
    {
        internal static int DEFAULT_PLANIFICATION_AXIS_VALUE { get { throw new NotSupportedException("Constant DEFAULT_PLANIFICATION_AXIS_VALUE is not available."); } }

        internal static int ConvertToPlanificationAxisValue(int _Value) { throw new NotSupportedException("The target of CommonModalValues.ConvertToPlanificationAxisValue is not determined."); }

        internal static void SetModalRelativeValue(object _AxisValues, int _Axis, int _Index, double _Value, bool _First, bool _Second) { throw new NotSupportedException("The target of CommonModalValues.SetModalRelativeValue is not determined."); }
    }

    internal static class CommonEnums
    {
        /// <summary>Planification axes; their numbers are not in the source.</summary>
        internal static class EnumPlanificationAxis
        {
            internal static int x1 { get { throw new NotSupportedException("Constant EnumPlanificationAxis.x1 is not available."); } }
            internal static int x2 { get { throw new NotSupportedException("Constant EnumPlanificationAxis.x2 is not available."); } }
        }
    }
}
