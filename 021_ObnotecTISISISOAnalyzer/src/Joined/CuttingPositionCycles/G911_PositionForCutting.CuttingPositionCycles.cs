// Helpers G911_PositionForCutting calls under names that exist nowhere. The cycle does the job of the ISO dialects'
// PositionCutting (Functions/Macros/PositionCutting.cs): the target Z is the negated sum of two variable values read
// with defaults, reached at feed (feed per minute set before the move, feed per revolution after it) when F is
// written, else at rapid. Its reads have the shape of G910_InitialCutting's EvaluateParameter (variable number,
// default, two flags: InterpretationDataGeneral.GetVariableValue); the tool and corrector of its moves are those
// G910 passes (CutterTool, CorrectorCutterTool); its feed-mode switches are the macro base's SetFeedMode (94/95)
// as HexaLobeMillingCycle uses it before G1; the close of the move is the macro base's EndBlock.
// The variable numbers and the flags of the reads are hidden constants: every read throws.
// Members no caller or sibling explains: ConvertedDistance, SetLinearInterpolation.
using System;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G911_PositionForCutting
    {
        /// <summary>Interpretation state the values are read from (G910: AxisIndexProvider.Get).</summary>
        private static InterpretationDataGeneral GetPartFrame(G911_PositionForCutting _Function)
        {
            return _Function.InterpretationDataGeneral;
        }

        /// <summary>Value of the variable of that number, <paramref name="_Default"/> when it has none
        /// (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>; G910: NumberParser.Evaluate).</summary>
        private static double GetMatchingTranslationValue(InterpretationDataGeneral _Data, int _VariableNumber, double _Default, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _Data.GetVariableValue(_VariableNumber, _Default, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>True when the letter was written in the block.</summary>
        private static bool ExistsParameter(G911_PositionForCutting _Function, string _Letter)
        {
            return _Function.ParameterHasValue(_Letter);
        }

        /// <summary>Sets the feed mode of the given G code, 94 per minute, 95 per revolution (<see cref="Macros.MacroFunctionBase.SetFeedMode"/>).</summary>
        private static void SetVariableValue(G911_PositionForCutting _Function, int _FeedModeCode)
        {
            _Function.SetFeedMode(_FeedModeCode);
        }

        /// <summary>Tool of the move (G910: FirstAxisProvider, the cutter tool).</summary>
        private static int GetToolNumber(G911_PositionForCutting _Function)
        {
            return _Function.CutterTool();
        }

        /// <summary>Corrector of the move (G910: SecondAxisProvider, the corrector of the cutter tool).</summary>
        private static int GetToolCorrection(G911_PositionForCutting _Function)
        {
            return _Function.CorrectorCutterTool();
        }

        /// <summary>Closes the block of the move (<see cref="Macros.MacroFunctionBase.EndBlock"/>).</summary>
        private void CompleteMove()
        {
            this.EndBlock();
        }

        private static void SetLinearInterpolation(G911_PositionForCutting _Function) { throw new NotSupportedException("SetLinearInterpolation: target not determined"); }

        private static void ConvertedDistance(DistanceArea _Area) { throw new NotSupportedException("ConvertedDistance: target not determined"); }

        /// <summary>Areas distances are converted for.</summary>
        private enum DistanceArea
        {
            TechnologyArea,
            SystemArea
        }

        private const DistanceArea TechnologyArea = DistanceArea.TechnologyArea;
        private const DistanceArea SystemArea = DistanceArea.SystemArea;

        // Flags of the variable reads (G910 reads them as packed constants): hidden.
        private static bool UsingStockBackgarde { get { throw new NotSupportedException("UsingStockBackgarde is a hidden constant."); } }
        private static bool UsingPart { get { throw new NotSupportedException("UsingPart is a hidden constant."); } }
        private static bool UsingP4Axis { get { throw new NotSupportedException("UsingP4Axis is a hidden constant."); } }
        private static bool UsingP5Axis { get { throw new NotSupportedException("UsingP5Axis is a hidden constant."); } }

        /// <summary>Numbers of the part variables the target Z is summed from: hidden.</summary>
        private static class SystemVariables
        {
            internal static int Vpieza_C { get { throw new NotSupportedException("SystemVariables.Vpieza_C is a hidden constant."); } }
            internal static int Vpieza_Z { get { throw new NotSupportedException("SystemVariables.Vpieza_Z is a hidden constant."); } }
        }

        /// <summary>The F letter (MacroParameters KeyName) and the feed mode set for the move to the cut, per minute (G94).</summary>
        private static class ProgramVariableParameters
        {
            internal const string Feedrate = "F";
            internal const int VelCambio = 94;
        }

        /// <summary>Feed mode set back after the move, per revolution of the part (G95).</summary>
        private static class ProgramVarible2
        {
            internal const int VelPieza = 95;
        }
    }
}
