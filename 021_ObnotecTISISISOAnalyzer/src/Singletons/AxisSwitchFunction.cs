/*
 * Interprets an axis switch function into a single CNCShuttleAction result. On one machine,
 * identified by an embedded id, the left and right channels cross their X axes: both channels get
 * a negative axis direction, and each is handed the other channel's X axis index. An
 * AxisSwitchAction in the Ready state is then wrapped in an ActionBlock, added to the shuttle
 * action's block list and pushed onto the interpretation data. CreateInstance creates a fresh
 * object bound to each code element.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data;// Added by CodeGenerator
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;// Added by CodeGenerator
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;// Added by CodeGenerator
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;// Added by CodeGenerator

namespace Singletons
{
	/// <summary>
	/// Interprete an axis switch function
	/// </summary>
	class AxisSwitchFunction : SimpleFunction
	{
		#region IInterpretableFunction implementation
		/// <summary>
		/// Processes the function and generates the action with its axis switch block
		/// </summary>
		/// <param name="_InterpretationData"></param>
		/// <returns></returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// Only the shuttle action is ever added, so callers always get exactly one result.
			List<InterpreterResult> results = new List<InterpreterResult>();

			// Generate action
			CNCShuttleAction tAction = new CNCShuttleAction();
			tAction.SetFunctionCodeElement(this);
			// This first snapshot predates the axis exchange and the push, and is replaced by a
			// later clone.
			tAction.SetInterpretationData(_InterpretationData.Clone());

			// Mark axes as busy
			// Axis exchange
			if (_InterpretationData.Machine.Id == EmbeddedDataReader.ReadInt32(115980))
			{
				// The channel ids are read from embedded data, the same way the machine id is.
				InterpretationDataChannel tDataC_Left = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115984));
				InterpretationDataChannel tDataC_Right = _InterpretationData.GetChannel(EmbeddedDataReader.ReadInt32(115988));
				Tuple<int, Axis> itRight_X = tDataC_Right.FindAxis("RIGHT_X");
				Tuple<int, Axis> itLeft_X = tDataC_Left.FindAxis("LEFT_X");
				// If either X axis is missing, both channels stay unchanged, but the switch action
				// is still generated.
				if (itRight_X != null && itLeft_X != null)
				{
					tDataC_Left.SetAxisDirection(EnumAxisDirection.Negative);
					tDataC_Right.SetAxisDirection(EnumAxisDirection.Negative);
					// Item1 is the index FindAxis returned, so each channel gets the opposite
					// channel's X axis.
					tDataC_Left.AwayAxis(itRight_X.Item1);
					tDataC_Right.AwayAxis(itLeft_X.Item1);
				}
			}
			AxisSwitchAction tSwitchAction = new AxisSwitchAction();
			tSwitchAction.Duration = EmbeddedDataReader.ReadDouble(116000);
			tSwitchAction.SetFunctionCodeElement(this);
			tSwitchAction.SetInterpretationData(_InterpretationData.Spindle);
			// The target channel id comes from the string resources, not from either channel found
			// above.
			tSwitchAction.SwitchDataChannelId = StringResources.ReadString(23706);
			tSwitchAction.SwitchAction = AxisSwitchAction.EnumSwitchAction.Ready;
			IList<ActionBlock> tActions = tAction.GetActions();
			ActionBlock tActionBlock = new ActionBlock();
			ActionBlock block = tActionBlock;
			List<MachineAction> tActionsDef = new List<MachineAction>();
			tActionsDef.Add(tSwitchAction);
			block.Actions = tActionsDef;
			tActions.Add(tActionBlock);
			_InterpretationData.PushActionBlock(tSwitchAction);
			// Cloning again after the push makes the shuttle action hold the state that includes
			// the pushed switch action.
			tAction.SetInterpretationData(_InterpretationData.Clone());

			results.Add(tAction);

			return results;
		}
		#endregion IInterpretableFunction implementation

		#region IFunction implementation
		/// <summary>
		/// Creates an AxisSwitchFunction instance
		/// </summary>
		/// <param name="_FunctionCodeElement"></param>
		/// <returns></returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			AxisSwitchFunction tNewFunction = new AxisSwitchFunction();
			// Each code element gets its own instance, so no interpretation state is shared
			// between calls.
			tNewFunction.SetFunctionCodElement(_FunctionCodeElement);

			return tNewFunction;
		}

		/// <summary>
		/// Indicates how to syncronize this function start time
		/// </summary>
		public override EnumSynchronizationConstraint SynchronizationConstraint
		{
			// The start time is reported as asynchronous instead of synchronized.
			get { return EnumSynchronizationConstraint.Asynchronous; }
		}
		#endregion
	}
}
