/*
 * Handles a counter-spindle working-gang call by building one interpreter result on top of the
 * action blocks already in the interpretation data. The base-class mode check on that result
 * chooses the path. In execution mode it checks primordial part charging and adds the next-part
 * G52 load. Otherwise it may reset spindle rotation and appends the action blocks of a nested G52
 * shift made from the machine axes plus one resource-defined axis element. The extended blocks are
 * then transferred back into the interpretation data.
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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine
{
	public class CounterSpindleWorkingGangGTMachine : CounterSpindleWorkingGangBase
	{
		public CounterSpindleWorkingGangGTMachine()
			: base() { }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{

			List<InterpreterResult> oInterpreterResults = new List<InterpreterResult>();
			InterpreterResult oInterpreterResult = new InterpreterResult();
			// Only this one result is ever returned, and both branches add to it instead of
			// creating more.
			oInterpreterResults.Add(oInterpreterResult);
			oInterpreterResult.AddReferenceFunctionAndCodeElement(this);

			oInterpreterResult.FillData(_InterpretationData.GetActionBlocks());

			// FillData above must run first, because the mode is decided from the result it
			// filled.
			if (IsInExecutionMode(oInterpreterResult))
			{
				ViewPrimordialPartCharging(_InterpretationData, oInterpreterResult);
				AddLoadNextPrimordialPartG52(_InterpretationData, oInterpreterResult);

			}
			else
			{
				// Reset blocks, if any, are added before the shift blocks, so they precede them in
				// the result.
				AddResetSpindleRotationIfItsNecessary(_InterpretationData, oInterpreterResult);
				AddingShiftingG52 oAddingShiftingG52 = new AddingShiftingG52();
				oAddingShiftingG52.AddAxes(GetMachineAxes());
				oAddingShiftingG52.Add(AxesGalaxyChannelElement.GetElement(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(86824), this));
				// The nested shift may return several results; all of their blocks are flattened
				// and appended in order.
				foreach (ActionBlock oActionBlock in oAddingShiftingG52.Interprete(_InterpretationData).SelectMany(oInterpreterResult1 => oInterpreterResult1.GetActionBlocks()))
					oInterpreterResult.GetActionBlocks().Add(oActionBlock);
			}
			// Runs after either branch, so the blocks from both paths are written back the same
			// way.
			oInterpreterResult.TransferDataTo(_InterpretationData.GetActionBlocks());
			return oInterpreterResults;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			CounterSpindleWorkingGangGTMachine oCounterSpindleWorkingGangGTMachine = new CounterSpindleWorkingGangGTMachine();
			oCounterSpindleWorkingGangGTMachine.DeterminePropertyies(_FunctionCodeElement);
			return oCounterSpindleWorkingGangGTMachine;
		}

	}
}
