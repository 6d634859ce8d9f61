/*
 * Interprets a counter-spindle working-gang call into a single result that is seeded with the
 * interpretation data's current action blocks and written back to them at the end. The mode
 * reported by the base class for that result picks the path. In execution mode it checks
 * primordial part charging and adds the G52 load of the next part. Otherwise it may reset spindle
 * rotation and appends the blocks of a nested G52 shift. That shift adds two resource-defined axis
 * elements to the machine axes, where the sibling variants add only one.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine
{
	[Function(HelpIdent = "G904")]
	public class CounterSpindleWorkingGangSwissnanoMachine : CounterSpindleWorkingGangBase
	{
		public CounterSpindleWorkingGangSwissnanoMachine()
			: base() { }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{

			List<InterpreterResult> oInterpreterResults = new List<InterpreterResult>();
			InterpreterResult oInterpreterResult = new InterpreterResult();
			oInterpreterResults.Add(oInterpreterResult);
			oInterpreterResult.AddReferenceFunctionAndCodeElement(this);

			// The mode check below reads this result, so seeding it here must come first.
			oInterpreterResult.FillData(_InterpretationData.GetActionBlocks());

			if (IsInExecutionMode(oInterpreterResult))
			{
				// The charging check runs before the next-part load is added.
				ViewPrimordialPartCharging(_InterpretationData, oInterpreterResult);
				AddLoadNextPrimordialPartG52(_InterpretationData, oInterpreterResult);

			}
			else
			{
				// Any reset blocks land ahead of the shift blocks in the result.
				AddResetSpindleRotationIfItsNecessary(_InterpretationData, oInterpreterResult);
				AddingShiftingG52 oAddingShiftingG52 = new AddingShiftingG52();
				oAddingShiftingG52.AddAxes(GetMachineAxes());
				// Both axis elements are added to the same shift, so one nested interpretation
				// produces the blocks for both.
				oAddingShiftingG52.Add(AxesGalaxyChannelElement.GetElement(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(86808), this));
				oAddingShiftingG52.Add(AxesGalaxyChannelElement.GetElement(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(86816), this));
				// Only the action blocks of the nested results are kept, appended in the order
				// they are returned.
				foreach (ActionBlock oActionBlock in oAddingShiftingG52.Interprete(_InterpretationData).SelectMany((oInterpreterResult1) => oInterpreterResult1.GetActionBlocks()))
					oInterpreterResult.GetActionBlocks().Add(oActionBlock);
			}
			oInterpreterResult.TransferDataTo(_InterpretationData.GetActionBlocks());
			return oInterpreterResults;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			CounterSpindleWorkingGangSwissnanoMachine oCounterSpindleWorkingGangSwissnanoMachine = new CounterSpindleWorkingGangSwissnanoMachine();
			// Each call returns a fresh instance configured from the code element, independent of
			// this one.
			oCounterSpindleWorkingGangSwissnanoMachine.DeterminePropertyies(_FunctionCodeElement);
			return oCounterSpindleWorkingGangSwissnanoMachine;
		}
	}
}
