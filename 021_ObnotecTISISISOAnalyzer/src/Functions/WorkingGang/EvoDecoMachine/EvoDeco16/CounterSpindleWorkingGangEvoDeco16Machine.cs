/*
 * Interprets a counter-spindle working-gang call and returns one result whose action blocks are
 * written back into the interpretation data. The result starts from the blocks already present,
 * and the base class then chooses between two paths. In execution mode it checks the part charging
 * and adds a G52 load of the next primordial part. Otherwise it may reset spindle rotation and
 * appends the blocks produced by a nested G52 shift over the machine axes plus one extra axis
 * element.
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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.EvoDecoMachine.EvoDeco16
{
	[Function(HelpIdent = "G904")]
	public class CounterSpindleWorkingGangEvoDeco16Machine : CounterSpindleWorkingGangBase
	{
		public CounterSpindleWorkingGangEvoDeco16Machine()
			: base() { }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{

			// The returned list holds exactly this one result, and both branches add to it.
			List<InterpreterResult> oInterpreterResults = new List<InterpreterResult>();
			InterpreterResult oInterpreterResult = new InterpreterResult();
			oInterpreterResults.Add(oInterpreterResult);
			oInterpreterResult.AddReferenceFunctionAndCodeElement(this);

			// Filling has to happen before the mode check below, because that check reads this
			// result.
			oInterpreterResult.FillData(_InterpretationData.GetActionBlocks());

			if (IsInExecutionMode(oInterpreterResult))
			{
				ViewPrimordialPartCharging(_InterpretationData, oInterpreterResult);
				AddLoadNextPrimordialPartG52(_InterpretationData, oInterpreterResult);

			}
			else
			{
				AddResetSpindleRotationIfItsNecessary(_InterpretationData, oInterpreterResult);
				AddingShiftingG52 oAddingShiftingG52 = new AddingShiftingG52();
				oAddingShiftingG52.AddAxes(GetMachineAxes());
				// The extra axis element gets its name from a string resource and its value from
				// an embedded double.
				oAddingShiftingG52.Add(AxesGalaxyChannelElement.GetElement(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(86840), this));

				// Every result of the nested shift is flattened, and only its action blocks are
				// kept, appended in order after any blocks added by the spindle reset.
				foreach (ActionBlock oActionBlock in oAddingShiftingG52.Interprete(_InterpretationData).SelectMany((oInterpreterResult1) => oInterpreterResult1.GetActionBlocks()))
					oInterpreterResult.GetActionBlocks().Add(oActionBlock);
			}
			oInterpreterResult.TransferDataTo(_InterpretationData.GetActionBlocks());
			return oInterpreterResults;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			CounterSpindleWorkingGangEvoDeco16Machine oCounterSpindleWorkingGangEvoDeco16Machine = new CounterSpindleWorkingGangEvoDeco16Machine();
			// Each call returns a newly configured object, and the instance it is called on is
			// left untouched.
			oCounterSpindleWorkingGangEvoDeco16Machine.DeterminePropertyies(_FunctionCodeElement);
			return oCounterSpindleWorkingGangEvoDeco16Machine;
		}
	}
}
