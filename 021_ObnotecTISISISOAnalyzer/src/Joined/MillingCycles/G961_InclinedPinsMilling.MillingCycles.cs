// Helpers G961_InclinedPinsMilling calls under names that exist nowhere; each forwards to what its PP copy
// (G961_PP_InclinedPinsMilling) calls at the same step. The machine flags that PP copy reads as packed constants
// are named here after machine properties no machine data holds: they throw.
using System;
using System.Globalization;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G961_InclinedPinsMilling
    {
        /// <summary>
        /// Value of the real letter <paramref name="_Letter"/> read through DoubleArgumentInitialyzer (its PP
        /// copy reads the same letters with the same flags, default and bounds through it).
        /// </summary>
        private double GetNumericValue(string _Letter, bool _Optional, bool _Abso, bool _Inch, double? _MinimalValue = null, double? _MaximalValue = null, double? _DefaultValue = null)
        {
            double value = 0;
            DoubleArgumentInitialyzer(ref value, _Letter, _Optional, _Abso, _Inch, false, _DefaultValue, _MinimalValue, _MaximalValue);
            return value;
        }

        /// <summary>Linear move (EmitLinearMove; same axes, feed and tool arguments in the same order).</summary>
        private void MoveLinear(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, double? F = null, int? T = null, int? D = null, Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis RotaryAxis = null)
        {
            EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis);
        }

        /// <summary>Register of the axis of the given name (SearchAxisRegister).</summary>
        private AxisRegister FindAxis(string _AxisName)
        {
            return SearchAxisRegister(_AxisName);
        }

        /// <summary>Machine properties G961 reads its parameter flags and the Z axis name from.</summary>
        private static class Machine
        {
            internal static bool HasTiltingTable { get { throw new NotSupportedException("The target of Machine.HasTiltingTable is not determined."); } }

            internal static bool HasRotYAxis { get { throw new NotSupportedException("The target of Machine.HasRotYAxis is not determined."); } }

            internal static bool IsLatheMachine { get { throw new NotSupportedException("The target of Machine.IsLatheMachine is not determined."); } }

            /// <summary>Number of an axis as it is written after its letter (Z + number gives the axis name).</summary>
            internal static string GetNameNumber(int _Number)
            {
                return _Number.ToString(CultureInfo.InvariantCulture);
            }
        }
    }
}
