/*
 * Turns one counter-spindle working-gang call into a single interpreter result, which is filled
 * from the interpretation data's current action blocks, extended and then transferred back. Which
 * blocks get added depends on IsInExecutionMode, which is judged on the filled result. Execution
 * mode runs the primordial-part charging check and adds the next-part G52 load. The other mode may
 * reset spindle rotation and merges in the blocks of a G52 shift built from the machine axes and
 * one axis element read from resources.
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

namespace Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.EvoDecoMachine.OtherEvoDeco
{
	[Function(HelpIdent = "G904")]
	public class CounterSpindleWorkingGangEvoDecoMachine : CounterSpindleWorkingGangBase
	{
		public CounterSpindleWorkingGangEvoDecoMachine()
			: base() { }

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{

			List<InterpreterResult> oInterpreterResults = new List<InterpreterResult>();
			InterpreterResult oInterpreterResult = new InterpreterResult();
			oInterpreterResults.Add(oInterpreterResult);
			oInterpreterResult.AddReferenceFunctionAndCodeElement(this);

			oInterpreterResult.FillData(_InterpretationData.GetActionBlocks());

			// The mode is evaluated on the result after FillData, so FillData has to stay above
			// this test.
			if (IsInExecutionMode(oInterpreterResult))
			{
				ViewPrimordialPartCharging(_InterpretationData, oInterpreterResult);
				AddLoadNextPrimordialPartG52(_InterpretationData, oInterpreterResult);

			}
			else
			{
				// Any blocks from the spindle reset are added before the shift blocks and
				// therefore come first in the result.
				AddResetSpindleRotationIfItsNecessary(_InterpretationData, oInterpreterResult);
				AddingShiftingG52 oAddingShiftingG52 = new AddingShiftingG52();
				oAddingShiftingG52.AddAxes(GetMachineAxes());
				oAddingShiftingG52.Add(AxesGalaxyChannelElement.GetElement(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(86832), this));
				// The nested shift's own result objects are discarded, and only their blocks are
				// merged into this result.
				foreach (ActionBlock oActionBlock in oAddingShiftingG52.Interprete(_InterpretationData).SelectMany((oInterpreterResult1) => oInterpreterResult1.GetActionBlocks()))
					oInterpreterResult.GetActionBlocks().Add(oActionBlock);
			}
			oInterpreterResult.TransferDataTo(_InterpretationData.GetActionBlocks());
			return oInterpreterResults;
		}

		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// A new object is configured from the code element for each call, so the properties it
			// reads belong only to that new instance.
			CounterSpindleWorkingGangEvoDecoMachine _CounterSpindleWorkingGangEvoDecoMachine = new CounterSpindleWorkingGangEvoDecoMachine();
			_CounterSpindleWorkingGangEvoDecoMachine.DeterminePropertyies(_FunctionCodeElement);
			return _CounterSpindleWorkingGangEvoDecoMachine;
		}
	}
}
