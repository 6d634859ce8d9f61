/*
 * Checks interpreted functions against a channel's threading-block state, and finds
 * tool-compensation-off functions that no move follows so the active channel can record them for
 * removal. Both methods read the InterpretationDataChannel they work on, and the reorder method
 * picks it from the shared data by ActChannelIndex. Error and warning lists start empty and have
 * public setters.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Threading;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
	public partial class Interpreter
	{
		private IsoAnalyzerConfig isoAnalyzerConfig;
		private List<InterpreterException> interpretationErrors;
		private List<InterpreterException> interpretationWarnings;
		private InterpretationDataGeneral interpretationData;

		public Interpreter(InterpretationDataGeneral _InterpretationData, IsoAnalyzerConfig _Config)
		{
			// Both lists exist before any data is attached, so the getters never return null
			// unless a caller sets null.
			this.InterpretationErrors = new List<InterpreterException>();
			this.InterpretationWarnings = new List<InterpreterException>();

			this.isoAnalyzerConfig = _Config;

			this.InterpretationData = _InterpretationData;
		}

		public List<InterpreterException> InterpretationErrors
		{
			get { return this.interpretationErrors; }
			set { this.interpretationErrors = value; }
		}

		public List<InterpreterException> InterpretationWarnings
		{
			get { return this.interpretationWarnings; }
			set { this.interpretationWarnings = value; }
		}

		public InterpretationDataGeneral InterpretationData
		{
			get { return this.interpretationData; }
			set { this.interpretationData = value; }
		}

		private bool IsFunctionAllowed(InterpretationDataChannel interpretationDataChannel, IInterpretableFunction func)
		{
			// Returns true only when the channel is in a threading block and func is none of the
			// listed types. The "is" checks also match subclasses. Outside a threading block the
			// result is always false.
			bool Ret = true;

			if (interpretationDataChannel.UseThreadingBlock)
			{
				if ((func is RapidMoveFunction) ||
                    (func is NormalLinearMove) ||
					(func is CCWCircularMoveFunction) || (func is CWCircularMoveFunction) || 
					(func is PauseFunctionIsoC) || 
					(func is SetDistanceModeAbsoluteFunction) || (func is SetDistanceModeRelativeFunction) || (func is SetFeedModeLengthByRotation) || 
					(func is ThreadingLinearMovePto) || (func is SetFeedModeLengthByTime) || (func is SetExactStopMode) || (func is SetContinuousMode) || 
					(func is DisableThreading) || 
					(func is LeftToolCompensation) || (func is RightToolCompensation) || (func is LeftToolCompensationWithFeedAdapt) || (func is RightToolCompensationWithFeedAdapt) || (func is ToolCompensationOff) ||
					(func is StopThreadingOnTopEncoder)
				   )
				{
					Ret = false;
				}
			}
			else
			{
				Ret = false;
			}

			return Ret;
		}

		private void ReorderCompensationFunctions(IEnumerable<IInterpretableFunction> functions)
		{
			// The input is enumerated once here, and the list is reused for the check and the
			// loop.
			List<IInterpretableFunction> functionsList = functions.ToList();

			if (!functionsList.Any(func => func is ToolCompensationOff))
			{
				return;
			}

			bool ToCompensationMoves = false;

			List<IInterpretableFunction> functionsToRemove = new List<IInterpretableFunction>();

			// ActChannelIndex must be a valid index into InterpretationDataChannels, or this
			// indexing throws.
			InterpretationDataChannel intChannel = this.InterpretationData.InterpretationDataChannels[this.InterpretationData.ActChannelIndex];

			foreach (IInterpretableFunction func in functionsList)
			{
				if (func is ToolCompensationOff)
				{
					// Each compensation-off is a removal candidate until a move function follows
					// it.
					functionsToRemove.Add(func);

					ToCompensationMoves = true;
				}
				else
				{
					if (ToCompensationMoves)
					{
						if ((func is LinearMoveFunction || func is CircularMoveFunction) || (func is ModalFunction && intChannel.LastModalFunction is MoveFunction))
						{
							// Only the most recent candidate is dropped, so it stays in place. For
							// example, [Off, LinearMove] leaves no candidates, while [Off, Off,
							// LinearMove] keeps the first Off.
							functionsToRemove.RemoveAt(functionsToRemove.Count - 1);

							ToCompensationMoves = false;

							continue;
						}
					}

					if (ToCompensationMoves && func is ToolCompensationFunctionBase)
					{
						// Another compensation function ends the search, so the pending Off
						// remains marked for removal.
						ToCompensationMoves = false;
					}
				}
			}

			// The channel is only called when at least one Off was left without a following move.
			if (functionsToRemove.Count > 0)
			{
				intChannel.SetGeneratedCompensationRemovalFunctions(functionsToRemove);
			}
		}
	}
}
