/*
 * Cancels the modal function remembered on the active channel. Interprete finds the channel whose
 * key equals ActiveChannel and clears its LastModalFunction. It returns a single result with
 * snapshots taken before and after that reset. CreateInstance ties a fresh instance to its parsed
 * code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
	class StoppingRepetiticeCycle : SimpleFunction
	{
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			InterpretationDataChannel _InterpretationDataChannel = _InterpretationData.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == _InterpretationData.ActiveChannel).Value;

			List<InterpreterResult> Result = new List<InterpreterResult>();
			// The result is added to the list before it is filled in. Because the list holds a
			// reference, the state assignments made afterwards still appear in the returned list.
			InterpreterResult CurrentInterpretation = new InterpreterResult();
			Result.Add(CurrentInterpretation);
			CurrentInterpretation.Function = this;
			CurrentInterpretation.StartState = _InterpretationData.GenerateSnapshotState();

            // This is the only state change, and it sits between the two snapshots, so EndState is
            // taken after the reset and StartState before it.
            _InterpretationDataChannel.LastModalFunction = null;

			CurrentInterpretation.EndState = _InterpretationData.GenerateSnapshotState();

			return Result;
		}

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new StoppingRepetiticeCycle() { CodeElement = _FunctionCodeElement };
        }
    }
}
