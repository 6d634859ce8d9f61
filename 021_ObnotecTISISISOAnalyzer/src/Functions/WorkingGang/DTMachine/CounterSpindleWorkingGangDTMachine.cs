/*
 * Interprets the counter-spindle working-gang function for this machine type. In synchronism mode
 * it calls the base start step and then the end step. Otherwise it enables or disables the
 * counter-spindle stock and interprets a generated AddingShiftingG52 shift. All action blocks from
 * that shift are appended to this function's result. The single result holds geometry data
 * captured before and after, and CreateInstance gives each code element its own filled instance.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine
{
    /// <summary>
    /// Work function that operates in the opposite diraction to the main spindle
    /// </summary>
    [FunctionAttribute(HelpIdent = "G904")]
    public partial class CounterSpindleWorkingGangDTMachine : CounterSpindleWorkingGangBase
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public CounterSpindleWorkingGangDTMachine()
            : base()
        {
        }

        /// <summary>
        /// Function's interpretation method
        /// </summary>
        /// <param name="_InterpretationData">Interpretation data</param>
        /// <returns>Result list</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            List<InterpreterResult> oResultList = new List<InterpreterResult>();

            InterpreterResult oInterpretationResult = new InterpreterResult();
            // The returned list contains just this one result, which is added before its fields
            // are set.
            oResultList.Add(oInterpretationResult);


            oInterpretationResult.Function = this;
            oInterpretationResult.GeometryInterpretationData = _InterpretationData.GeometryData;

            // This decides between the synchronism start/end pair and the stock toggle followed by
            // the shift.
            if (IsInSynchronismMode(oInterpretationResult))
            {
                // The start step precedes the end step, and both write into the same result.
                FunctionStartInSynchronism(_InterpretationData, oInterpretationResult);

                FunctionEndInSynchronism(_InterpretationData, oInterpretationResult);
            }
            else
            {
                // The stock is toggled before the shift below is interpreted.
                EnableDisableCounterSpindleStock(_InterpretationData, oInterpretationResult);
                AddingShiftingG52 oShifting = new AddingShiftingG52();
                oShifting.InsertArgument(TurningArgument);
                // Besides TurningArgument, the shift always gets V4 set to 270, referenced to this
                // function.
                oShifting.InsertArgument(new Argument("V4", 270, GetFunctionReference()));
                //Adding the new axis as virtual move
                foreach (ActionBlock oActionBlock in oShifting.Interprete(_InterpretationData).SelectMany(oResults => oResults.GetActionBlocks()))
                {
                    // Every action block of every result from the shift is appended here in order,
                    // merging them into one result.
                    oInterpretationResult.GetActionBlocks().Add(oActionBlock);
                }
            }

            // This is read after either branch, so the final geometry is the data as left by the
            // steps above.
            oInterpretationResult.FinalGeometryInterpretationData = _InterpretationData.GeometryData;

            return oResultList;
        }

        /// <summary>
        /// Make a copy of this instance
        /// </summary>
        /// <returns>Copy of this instance</returns>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // A new instance is made per code element and filled by FillFunction, so occurrences
            // do not share state.
            CounterSpindleWorkingGangDTMachine oCounterSpindleWorkingGang = new CounterSpindleWorkingGangDTMachine();
            oCounterSpindleWorkingGang.FillFunction(_FunctionCodeElement);
            return oCounterSpindleWorkingGang;
        }
    }
}
