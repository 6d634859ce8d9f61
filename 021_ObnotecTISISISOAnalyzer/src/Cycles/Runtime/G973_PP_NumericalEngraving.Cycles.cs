// Members of G973_PP_NumericalEngraving that its InterpreteFunction (G973_PP_NumericalEngraving.cs) and its
// pattern dispatcher (part .EngravePattern) call but that no part of the class declares. StartFunction opens the cycle
// as the other cycles' FunctionStarter does (PushModalState); Goto is a rapid move (EmitRapidMove), called
// with the leading words or all of them (the rotary axis by its usual name). x is the value part .EngravePattern sets before each Goto.
// The others are not in the source and no member of the macro matches their calls: they throw.
using System;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G973_PP_NumericalEngraving
    {
        private double x { get; set; }

        private void StartFunction() { PushModalState(); }

        private void EndFunction(int _EngravingTypeCode) { throw new NotSupportedException("G973_PP_NumericalEngraving.EndFunction is not in the source."); }

        /// <summary>Rapid move to the given words, called with the leading words only or with all fourteen (EmitRapidMove).</summary>
        private void Goto(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, int? T = null, int? D = null, string RotaryAxisName = null)
        {
            EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxisName == null ? null : SearchAxis(RotaryAxisName).Item2);
        }

        private double Abs(double _First, double _Second) { throw new NotSupportedException("G973_PP_NumericalEngraving.Abs is not in the source."); }

        private void DeuxTierVertical() { throw new NotSupportedException("G973_PP_NumericalEngraving.DeuxTierVertical is not in the source."); }

        private void TroisTierVertical() { throw new NotSupportedException("G973_PP_NumericalEngraving.TroisTierVertical is not in the source."); }

        private void SetMirrorCoord() { throw new NotSupportedException("G973_PP_NumericalEngraving.SetMirrorCoord is not in the source."); }

        private void EmitEngraving() { throw new NotSupportedException("The part of G973_PP_NumericalEngraving that draws this digit (EmitEngraving) is not in the source."); }

        /// <summary>The post-processor hook InterpreteFunction ends with; not in the source.</summary>
        private static class InterpreterBase
        {
            internal static void PathPlan_SetPostProcessorDataAvailable(MacroFunctionBase _Function) { throw new NotSupportedException("InterpreterBase.PathPlan_SetPostProcessorDataAvailable is not in the source."); }
        }
    }
}
