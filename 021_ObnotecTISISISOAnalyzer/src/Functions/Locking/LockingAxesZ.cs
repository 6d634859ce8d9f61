/*
 * Interprets a Z-axis locking command. It chooses which of the two Z axes stays locked and which
 * is released, and adds the released axis to the channel's active axes. A RockerLocking object
 * produces the text actions, and their output actions and exceptions are copied into a single
 * InterpreterResult returned in a one-item list. CreateInstance gives each parsed code element its
 * own instance.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
	public class LockingAxesZ : SimpleFunction
	{
		public LockingAxesZ() : base () {

		}

		/// <summary>
		/// A command number other than LockingAxesZ leaves the result without output actions or
		/// exceptions; only the idents are set.
		/// </summary>
		public override IEnumerable<InterpreterResult> Interprete( InterpretationDataGeneral _InterpretationData ) {
			var channel = _InterpretationData.GetChannel( _InterpretationData.Command.Channel );
			var interpreterResult = new InterpreterResult();
			interpreterResult.FirstTreatedCodeElement = this;
			interpreterResult.ChangeIdent( _InterpretationData.Ident );
			var functionOutput = new RockerLocking();
			functionOutput.RequestedAction = ParseRequestedAction( this );
			if ( _InterpretationData.Command.CommandNumber == (int) EnumCommands.LockingAxesZ ) {
				// UnlockAxesZ unlocks Z2 and keeps Z1 locked; every other subcommand number takes
				// the else branch, which swaps the roles.
				if ( _InterpretationData.Command.SubCommandNumber == (int) EnumLockingAxesZSubCommands.UnlockAxesZ ) {
					functionOutput.LockedAxis = Commands.AxisZ1;
					functionOutput.UnlockedAxis = Commands.AxisZ2;
					var axisTuple = channel.GetAxis( Commands.AxisZ2 );
					// A missing axis only skips the activation step; the RockerLocking output
					// below is built either way.
					if ( axisTuple != null ) {
						channel.ActiveAxes.Add( axisTuple.Item2 );
					}
				} else {
					functionOutput.LockedAxis = Commands.AxisZ2;
					functionOutput.UnlockedAxis = Commands.AxisZ1;
					var axisTuple = channel.GetAxis( Commands.AxisZ1 );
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
			var method = new LockingAxesZ();
			method.CodeElement = _FunctionCodeElement;
			return method;
		}
	}
}
