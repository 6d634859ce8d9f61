/*
 * Interprets a C-axis locking command. It picks which of the two C axes is locked and which is
 * unlocked, and marks the unlocked one active on the command's channel. Text output is delegated
 * to a RockerLocking object, whose actions and exceptions are merged into one InterpreterResult
 * that is returned alone in a list. CreateInstance makes a fresh copy bound to each parsed code
 * element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
	public class LockingAxesC : SimpleFunction
	{
		public LockingAxesC() : base () {

		}

		/// <summary>
		/// Any command number other than LockingAxesC skips the branch below, giving a result with
		/// no output actions or exceptions that still carries the idents.
		/// </summary>
		public override IEnumerable<InterpreterResult> Interprete( InterpretationDataGeneral _InterpretationData ) {
			var channel = _InterpretationData.GetChannel( _InterpretationData.Command.Channel );
			var interpreterResult = new InterpreterResult();
			interpreterResult.FirstTreatedCodeElement = this;
			interpreterResult.ChangeIdent( _InterpretationData.Ident );
			var functionOutput = new RockerLocking();
			functionOutput.RequestedAction = ParseRequestedAction( this );
			if ( _InterpretationData.Command.CommandNumber == (int) EnumCommands.LockingAxesC ) {
				// Only the UnlockAxesC subcommand unlocks C2; any other subcommand number falls to
				// the else branch and unlocks C1 instead.
				if ( _InterpretationData.Command.SubCommandNumber == (int) EnumLockingAxesCSubCommands.UnlockAxesC ) {
					functionOutput.LockedAxis = Commands.AxisC1;
					functionOutput.UnlockedAxis = Commands.AxisC2;
					var axisTuple = channel.GetAxis( Commands.AxisC2 );
					// When the channel has no such axis, the active set is left unchanged, but the
					// locking output is still produced.
					if ( axisTuple != null ) {
						channel.ActiveAxes.Add( axisTuple.Item2 );
					}
				} else {
					functionOutput.LockedAxis = Commands.AxisC2;
					functionOutput.UnlockedAxis = Commands.AxisC1;
					var axisTuple = channel.GetAxis( Commands.AxisC1 );
					if ( axisTuple != null ) {
						channel.ActiveAxes.Add( axisTuple.Item2 );
					}
				}
				var textActions = functionOutput.Interprete( _InterpretationData ).ToList();
				foreach ( var action in textActions.SelectMany( cptActions => cptActions.OutputActions ) ) {
					interpreterResult.OutputActions.Add( action );
				}
				interpreterResult.Exceptions
					.AddRange( textActions.SelectMany( tExceptions => tExceptions.Exceptions ) );
			}
			interpreterResult.AddIdents( _InterpretationData.Ident );
			var interpreterResults = new List<InterpreterResult>();
			interpreterResults.Add( interpreterResult );
			return interpreterResults;
		}

		public override IInterpretableFunction CreateInstance( CodeElement _FunctionCodeElement ) {
			var method = new LockingAxesC();
			method.CodeElement = _FunctionCodeElement;
			return method;
		}
	}
}
