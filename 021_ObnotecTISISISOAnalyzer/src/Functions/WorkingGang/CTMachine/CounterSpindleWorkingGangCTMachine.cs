/*
 * Interprets a counter-spindle working-gang function. In synchronism mode, it runs the base start
 * and end steps, in that order. Otherwise it toggles the counter-spindle stock and then interprets
 * an AddingShiftingG52 function built on the spot. Every action block that this shift produces is
 * copied into this function's single result. Geometry data is recorded at entry and again after
 * either branch.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.CTMachine
{
    /// <summary>
    /// Work function under the main spindle
    /// </summary>
    [FunctionAttribute(HelpIdent = "G904")]
    public class CounterSpindleWorkingGangCTMachine : CounterSpindleWorkingGangBase
    {
        /// <summary>
        /// Empty constructor
        /// </summary>
        public CounterSpindleWorkingGangCTMachine()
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
            // Only this one result is ever returned, and it is added to the list before being
            // filled in.
            oResultList.Add(oInterpretationResult);


            oInterpretationResult.Function = this;
            oInterpretationResult.GeometryInterpretationData = _InterpretationData.GeometryData;

            // The mode is checked against the result, and this choice selects between the
            // synchronism steps and the stock-plus-shift path.
            if (IsInSynchronismMode(oInterpretationResult))
            {
                // The start step runs before the end step, with both working on the same data and
                // result.
                FunctionStartInSynchronism(_InterpretationData, oInterpretationResult);

                FunctionEndInSynchronism(_InterpretationData, oInterpretationResult);
            }
            else
            {
                // The stock toggle runs before the shift is interpreted.
                EnableDisableCounterSpindleStock(_InterpretationData, oInterpretationResult);
                AddingShiftingG52 oShifting = new AddingShiftingG52();
                // The shift receives this function's TurningArgument plus a fixed V4 argument of
                // 270, whose reference points back to this function.
                oShifting.InsertArgument(TurningArgument);
                oShifting.InsertArgument(new Argument("V4", 270, GetFunctionReference()));
                //Adding the new axis as virtual move
                foreach (ActionBlock oActionBlock in oShifting.Interprete(_InterpretationData).SelectMany(oResults => oResults.GetActionBlocks()))
                {
                    // Action blocks from every result returned by the shift are flattened, in
                    // order, into this function's result.
                    oInterpretationResult.GetActionBlocks().Add(oActionBlock);
                }
            }

            // This is read after whichever branch ran, so it reflects the data as it stands once
            // these steps have finished.
            oInterpretationResult.FinalGeometryInterpretationData = _InterpretationData.GeometryData;

            return oResultList;
        }

        /// <summary>
        /// Make a copy of this instance
        /// </summary>
        /// <returns>Copy of this instance</returns>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own instance, filled through FillFunction.
            CounterSpindleWorkingGangCTMachine oCounterSpindleWorkingGang = new CounterSpindleWorkingGangCTMachine();
            oCounterSpindleWorkingGang.FillFunction(_FunctionCodeElement);
            return oCounterSpindleWorkingGang;
        }
    }
}
