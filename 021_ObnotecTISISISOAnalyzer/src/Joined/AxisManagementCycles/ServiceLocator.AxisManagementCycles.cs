// ServiceLocator helpers G907_ManagementAxis calls: each forwards to the member its name and types point to; the two
// whose target no caller identifies (the axis an axis code resolves to, the adjustment of the stored C position) throw.
using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        internal static partial class Holder31
        {
            internal static int Wrap(int _Value) { return global::Singletons.Holder31.Wrap(_Value); }
        }

        internal static partial class SingletonHolder080
        {
            /// <summary>The axis code as text, appended to the axis letter to name its register (e.g. "X" and 1 give "X1").</summary>
            internal static string Convert(int _Code) { return _Code.ToString(CultureInfo.InvariantCulture); }
        }

        internal static partial class AxisRegisterReader
        {
            internal static double GetValue(MacroFunctionBase _Function, AxisRegister _AxisInfo) { return Read(_Function, _AxisInfo); }
        }

        internal static partial class InstanceHolder02
        {
            /// <summary>Move of the X, Y, Z, U, V, W words (<see cref="MacroFunctionBase.CycleAccess.ApplyAxisWordsMove"/>).</summary>
            internal static void Run(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, null); }
        }

        internal static partial class SliderHolder
        {
            internal static void Run(MacroFunctionBase _Function, int _Spindle, double? _C) { global::Singletons.SliderHolder.Apply(_Function, _Spindle, _C); }
        }

        internal static partial class SelfHolder106
        {
            internal static Axis GetAxis(MacroFunctionBase _Function, int _AxisCode) { throw new NotSupportedException("The target of SelfHolder106.GetAxis is not determined."); }
        }

        internal static partial class Sentinel107
        {
            internal static double Adjust(MacroFunctionBase _Function, double _Position, double _Value) { throw new NotSupportedException("The target of Sentinel107.Adjust is not determined."); }
        }
    }
}
