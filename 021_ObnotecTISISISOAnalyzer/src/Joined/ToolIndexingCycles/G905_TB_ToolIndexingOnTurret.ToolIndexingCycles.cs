// Members the turret variant with a B axis (G905_TB_ToolIndexingOnTurret) calls on itself. Its moves, planes and
// letter test are those of G905 under other names (MoveIndexingG0/G1_ShortVersion for the rapid and feed moves,
// SetXYC/XZC/YZCIndexingParameterA for G17/G18/G19, GetPositionTForIndexing for the indexing angle); the B letter is
// the key its MacroParameters attribute binds. The other keys, the error codes and the limits of B are hidden
// constants and stay behind throwing readers.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G905_TB_ToolIndexingOnTurret
    {
        /// <summary>Binds the new instance to the code element (and its block) it was created from (<see cref="Functions.SimpleFunction.Initialize"/>).</summary>
        private void SetData(CodeElement _FunctionCodeElement) { Initialize(_FunctionCodeElement); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        private bool IsParameterReadAndChecked(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Real letter read into <paramref name="_Value"/> (<see cref="InterpreterRuntime.MacroBlockWriter.Invoke"/>); it starts at 0.</summary>
        private void TryGetParameterValue<T>(string _Letter, out T _Value, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            double value = 0;
            InterpreterRuntime.MacroBlockWriter.Invoke(this, ref value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue);
            _Value = (T)Convert.ChangeType(value, typeof(T));
        }

        /// <summary>Indexing angle of the turret to the new station (<see cref="G905_ToolIndexingOnTurret.DegresIndexing"/>).</summary>
        private double GetPositionTForIndexing() { return DegresIndexing(); }

        /// <summary>Plane X-Y with its C flags (<see cref="Macros.MacroFunctionBase.G17"/>).</summary>
        private void SetXYCIndexingParameterA(bool _XCPlane, bool _CYPlane) { G17(_XCPlane, _CYPlane); }

        /// <summary>Plane Z-X with its C flag (<see cref="Macros.MacroFunctionBase.G18"/>).</summary>
        private void SetXZCIndexingParameterA(bool _ZCPlane) { G18(_ZCPlane); }

        /// <summary>Plane Y-Z with its C flag (<see cref="Macros.MacroFunctionBase.G19"/>).</summary>
        private void SetYZCIndexingParameterA(bool _CZPlane) { G19(_CZPlane); }

        /// <summary>Rapid move of the indexing (<see cref="Macros.MacroFunctionBase.EmitRapidMove"/>).</summary>
        private void MoveIndexingG0_ShortVersion(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, Axis RotaryAxis)
        {
            EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxis);
        }

        /// <summary>Feed move of the indexing (<see cref="Macros.MacroFunctionBase.EmitLinearMove"/>).</summary>
        private void MoveIndexingG1_ShortVersion(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, Axis RotaryAxis)
        {
            EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis);
        }

        /// <summary>Raises the error of the given code; the text of a code is not part of the source.</summary>
        private void RaiseError(int _Error, List<object> _Values)
        {
            throw new NotSupportedException("The text of error " + _Error + " is not available.");
        }

        /// <summary>Lower limit of B; a hidden constant.</summary>
        private static double N905_xMIN_fCF { get { throw new NotSupportedException("N905_xMIN_fCF is a hidden constant."); } }

        /// <summary>Upper limit of B; a hidden constant.</summary>
        private static double N905_xMAX_fCF { get { throw new NotSupportedException("N905_xMAX_fCF is a hidden constant."); } }

        /// <summary>Suffix that turns the A key into the key of its Y position; a hidden constant.</summary>
        private static string SubindexAxisY { get { throw new NotSupportedException("SubindexAxisY is a hidden constant."); } }

        /// <summary>Suffix that turns the A key into the key of its Z position; a hidden constant.</summary>
        private static string SubindexAxisZ { get { throw new NotSupportedException("SubindexAxisZ is a hidden constant."); } }

        /// <summary>Keys of the G905 words; B is the letter the class's MacroParameters attribute binds (KeyName "B"), the others are hidden.</summary>
        private static class Constants
        {
            internal const string TisisPointB = "B";

            internal static string TisisPointA { get { throw NotAvailable("TisisPointA"); } }
            internal static string TisisOptionalPointA { get { throw NotAvailable("TisisOptionalPointA"); } }
            internal static string TisisOptionalPointD { get { throw NotAvailable("TisisOptionalPointD"); } }
            internal static string TisisOptionalFeedrate { get { throw NotAvailable("TisisOptionalFeedrate"); } }
            internal static string TisisPointAlternativeStart { get { throw NotAvailable("TisisPointAlternativeStart"); } }
            internal static string TisisIndexingOperationType { get { throw NotAvailable("TisisIndexingOperationType"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Constant " + _Name + " is not available.");
            }
        }

        /// <summary>Error codes of G905_TB; hidden constants.</summary>
        private static class ISOErrors
        {
            internal static int ISOErrorsiToolNotFound { get { throw NotAvailable("ISOErrorsiToolNotFound"); } }
            internal static int ISOErrorsMovTPositionANotFound { get { throw NotAvailable("ISOErrorsMovTPositionANotFound"); } }
            internal static int ISOErrorsMovTPositionBNotFound { get { throw NotAvailable("ISOErrorsMovTPositionBNotFound"); } }
            internal static int ISOErrorsMovTPositionCNotFound { get { throw NotAvailable("ISOErrorsMovTPositionCNotFound"); } }
            internal static int ISOErrorsMovTPositionDNotFound { get { throw NotAvailable("ISOErrorsMovTPositionDNotFound"); } }
            internal static int ISOErrorsMovTYOperationX { get { throw NotAvailable("ISOErrorsMovTYOperationX"); } }

            private static NotSupportedException NotAvailable(string _Name)
            {
                return new NotSupportedException("Error code " + _Name + " is a hidden constant.");
            }
        }
    }
}
