// Axis, output and controller names the G923 machine variants (G923_EvoDECO10/16/2032) pass to the machine; their
// numbers and texts are hidden constants, so every read throws.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Axes of the machine the cycles activate.</summary>
    internal static class theAxis
    {
        internal static int aAXANALYZERMAIN { get { throw new NotSupportedException("The number of the main analyzer axis is a hidden constant."); } }
    }

    /// <summary>Flags of the part manipulator an axis activation combines (pivot into Tor 1, retract, 180 rotation).</summary>
    internal static class ManipulatorParameters
    {
        internal static int kPivot_Tor1 { get { throw Hidden(nameof(kPivot_Tor1)); } }
        internal static int kRetract { get { throw Hidden(nameof(kRetract)); } }
        internal static int k180Rotation { get { throw Hidden(nameof(k180Rotation)); } }

        private static NotSupportedException Hidden(string _Name)
        {
            return new NotSupportedException("The manipulator flag " + _Name + " is a hidden constant.");
        }
    }

    /// <summary>Machine definition the cycles record their analog outputs in; the analyzer models no machine output.</summary>
    internal static class TISISMachineDefinitional
    {
        internal static void SaveAnalogicalExits(Macros.MacroFunctionBase _Function, string _Speed, System.Collections.Generic.List<object> _Exits)
        {
            throw new NotSupportedException("target not determined");
        }
    }

    /// <summary>Inputs of the machine controller, read from its settings file; the analyzer models no controller input.</summary>
    internal static class MachineController
    {
        internal static double GetInput(string _IniName, string _Section, int _Input)
        {
            throw new NotSupportedException("target not determined");
        }
    }

    /// <summary>Inputs of the machine controller.</summary>
    internal static class VAKController
    {
        internal static int eiPALPRES { get { throw new NotSupportedException("The number of the part-presence input is a hidden constant."); } }
    }

    /// <summary>Kinds of lines a cycle writes.</summary>
    public static class DataTypes
    {
        public enum enumLineType
        {
            Comment
        }
    }
}
