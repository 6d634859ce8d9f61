/*
 * Interprets one macro call by collecting, in call order, the action blocks of several helper
 * functions into a single InterpreterResult. The sequence is a tool selection, a counter-clockwise
 * spindle start, one of three move paths chosen from the first axis's cylindrical X and the
 * rounded feed value, and a collet close. Each helper is a fresh instance given this function's
 * CurrentParamSetMask. Feeds, tool data and targets come from RValue calls whose arguments are
 * read from embedded data. Channel settings change between steps, so reordering the calls changes
 * which settings each later move sees.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
namespace Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros
{
	[Function(HelpIdent="G940")]
	public partial class PreparingCuttingChannel2 : SimpleFunction
	{
		/// <summary>
		/// Sign multiplier for every target placed on the coordinate keyed by string resource 3165;
		/// as an int field it stays 0 unless set, which makes each such target 0.
		/// </summary>
		private int inversingFactor;
		/// <summary>
		/// Plain accessor with no range check, so any integer scales the targets.
		/// </summary>
		public int InversingFactor
		{
			get
			{
				return inversingFactor;
			}
			set
			{
				inversingFactor = value;
			}
		}
		/// <summary>
		/// The mask read here is copied into every helper function created in Interprete.
		/// </summary>
		public PreparingCuttingChannel2()
		{
			CurrentParamSetMask = EmbeddedDataReader.ReadInt32(87804);
		}
		/// <summary>
		/// Returns a list holding exactly one result; AllActions is added both before and after the
		/// generated blocks.
		/// </summary>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// Every channel setting changed below is applied to this channel, the one for the
			// current channel number.
			InterpretationDataChannel currentChannel = _InterpretationData.CurrentController.GetChannel(_InterpretationData.CurrentChannelNumber);
			InterpreterResult interpreterResult = new InterpreterResult();
			interpreterResult.AddFunction(this);
			interpreterResult.AddArrayOfBlocks(_InterpretationData.AllActions);
			// The cast to int truncates toward zero, so 3.7 becomes tool 3 and -3.7 becomes -3.
			int toolNumber = (int)RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87480), EmbeddedDataReader.ReadDouble(87484), EmbeddedDataReader.ReadInt32(87492) != 0, EmbeddedDataReader.ReadInt32(87496) != 0);
			int cuttingAssignment = (int)RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87500), EmbeddedDataReader.ReadDouble(87504), EmbeddedDataReader.ReadInt32(87512) != 0, EmbeddedDataReader.ReadInt32(87516) != 0);
			IDictionary<Axis, AxisRegister> axisDictionary = currentChannel.AxisDictionary;
			// The embedded axis code is read again for each entry compared. If no axis matches,
			// FirstOrDefault returns a default pair, and its Value is used below as is.
			KeyValuePair<Axis, AxisRegister> firstAxisEntry = axisDictionary.FirstOrDefault((KeyValuePair<Axis, AxisRegister> x) => x.Key.Code == EmbeddedDataReader.ReadInt32(273952));
			KeyValuePair<Axis, AxisRegister> secondAxisEntry = currentChannel.AxisDictionary.FirstOrDefault((KeyValuePair<Axis, AxisRegister> x) => x.Key.Code == EmbeddedDataReader.ReadInt32(273956));
			// Used twice below: its rounded value picks the move type, and the raw value becomes
			// the move's increment.
			double feedIncrement = RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87520), EmbeddedDataReader.ReadDouble(87524), EmbeddedDataReader.ReadInt32(87532) != 0, EmbeddedDataReader.ReadInt32(87536) != 0);
			// Let a be |first X| and b be |second X| minus an RValue. If a > b the radius is a;
			// for example, X1 = -12, X2 = 15 and RValue 5 give a = 12 and b = 10, so the radius is
			// 12. Otherwise it is (|second X| minus another RValue) times a constant, raised to a
			// power, divided by a constant times a, plus a divided by a constant. It is computed
			// on every call but used only in the arc branch.
			double arcRadius = AbsoluteValue((double)firstAxisEntry.Value.XCylindrical) > AbsoluteValue((double)secondAxisEntry.Value.XCylindrical) - RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87540), EmbeddedDataReader.ReadDouble(87544), EmbeddedDataReader.ReadInt32(87552) != 0, EmbeddedDataReader.ReadInt32(87556) != 0) ? AbsoluteValue((double)firstAxisEntry.Value.XCylindrical) : Math.Pow((AbsoluteValue((double)secondAxisEntry.Value.XCylindrical) - RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87560), EmbeddedDataReader.ReadDouble(87564), EmbeddedDataReader.ReadInt32(87572) != 0, EmbeddedDataReader.ReadInt32(87576) != 0)) * EmbeddedDataReader.ReadDouble(87580), EmbeddedDataReader.ReadDouble(87588)) / (EmbeddedDataReader.ReadDouble(87596) * AbsoluteValue((double)firstAxisEntry.Value.XCylindrical)) + AbsoluteValue((double)firstAxisEntry.Value.XCylindrical) / EmbeddedDataReader.ReadDouble(87604);
			OriginShiftingG57 originShiftingG = new OriginShiftingG57();
			originShiftingG.ParameterSetMask = CurrentParamSetMask;
			IEnumerable<InterpreterResult> enumerable = originShiftingG.Interprete(_InterpretationData);
			// Only the action blocks of the tool selection are copied; its messages are not.
			ToolSetFunction toolSetFunction = new ToolSetFunction();
			toolSetFunction.ParameterSetMask = CurrentParamSetMask;
			toolSetFunction.ToolNumber = new NumberToken(StringResources.ReadString(1480), toolNumber, null);
			toolSetFunction.ToolCuttingAssignment = new NumberToken(StringResources.ReadString(9000), cuttingAssignment, null);
			foreach (ActionBlock actionBlock in toolSetFunction.Interprete(_InterpretationData).ToList().SelectMany((InterpreterResult x) => x.ActionBlocks))
			{
				interpreterResult.ActionBlocks.Add(actionBlock);
			}
			SetSpindleRotationSpeedCounterClockWise setSpindleRotationSpeedCounterClockWise = new SetSpindleRotationSpeedCounterClockWise();
			setSpindleRotationSpeedCounterClockWise.ParameterSetMask = CurrentParamSetMask;
			setSpindleRotationSpeedCounterClockWise.SpindleNumber = EmbeddedDataReader.ReadInt32(87612);
			// The speed token holds the rounded RValue, not the raw value.
			setSpindleRotationSpeedCounterClockWise.ContactTool = new NumberToken(StringResources.ReadString(9003), MRound(RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87616), EmbeddedDataReader.ReadDouble(87620), EmbeddedDataReader.ReadInt32(87628) != 0, EmbeddedDataReader.ReadInt32(87632) != 0)), null);
			setSpindleRotationSpeedCounterClockWise.SpindleName = StringResources.ReadString(9020);
			foreach (ActionBlock actionBlock in setSpindleRotationSpeedCounterClockWise.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
			{
				interpreterResult.ActionBlocks.Add(actionBlock);
			}
			// The rounded |first X| selects the path: above the threshold, an arc plus a linear
			// move; otherwise a linear or rapid move with no arc.
			if (MRound(AbsoluteValue((double)firstAxisEntry.Value.XCylindrical)) > EmbeddedDataReader.ReadDouble(87636))
			{
				// These three channel settings are applied before the arc is built, so the arc and
				// the move after it are created with them in place.
				currentChannel.SetAbsoluteCoordinatesMode((EnumISOPlane)EmbeddedDataReader.ReadInt32(87644));
				currentChannel.SendActionsConcurrently(EmbeddedDataReader.ReadInt32(87648) != 0);
				currentChannel.SetEnumFeedMode((EnumFeedMode)EmbeddedDataReader.ReadInt32(87652));
				CWCircularMoveFunction cWCircularMoveFunction = new CWCircularMoveFunction();
				cWCircularMoveFunction.ParameterSetMask = CurrentParamSetMask;
				cWCircularMoveFunction.Increment = new NumberToken(StringResources.ReadString(8338), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87656), EmbeddedDataReader.ReadDouble(87660), EmbeddedDataReader.ReadInt32(87668) != 0, EmbeddedDataReader.ReadInt32(87672) != 0), null);
				cWCircularMoveFunction.Radius = new NumberToken(StringResources.ReadString(9101), arcRadius, null);
				// This coordinate gets a fixed embedded value and, unlike the 3165 target, is not
				// scaled by InversingFactor.
				cWCircularMoveFunction.Coordinates[StringResources.ReadString(2879)] = new NumberToken(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(87676), null);
				cWCircularMoveFunction.Coordinates[StringResources.ReadString(3165)] = new NumberToken(StringResources.ReadString(3165), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87684), EmbeddedDataReader.ReadDouble(87688), EmbeddedDataReader.ReadInt32(87696) != 0, EmbeddedDataReader.ReadInt32(87700) != 0) * InversingFactor, null);
				// Materialised once because the results are walked twice, for blocks and then for
				// messages; a lazy sequence would be interpreted again on the second walk.
				List<InterpreterResult> circularResults = cWCircularMoveFunction.Interprete(_InterpretationData).ToList();
				foreach (ActionBlock actionBlock in circularResults.SelectMany((InterpreterResult x) => x.ActionBlocks))
				{
					interpreterResult.ActionBlocks.Add(actionBlock);
				}
				// This is the only helper whose messages are carried into the returned result.
				foreach (InterpreterResult circularResult in circularResults)
				{
					interpreterResult.Messages.AddRange(circularResult.Messages);
				}
				// A positive rounded feed selects a feed move that carries feedIncrement as its increment.
				// Without it, the same target is reached by a move with no increment token.
				if (MRound(feedIncrement) > EmbeddedDataReader.ReadDouble(87704))
				{
					NormalLinearMove feedMove = new NormalLinearMove();
					feedMove.ParameterSetMask = CurrentParamSetMask;
					feedMove.Increment = new NumberToken(StringResources.ReadString(8338), feedIncrement, null);
					// This target uses its own RValue arguments, separate from the arc's target,
					// and is also scaled by InversingFactor.
					feedMove.Coordinates[StringResources.ReadString(3165)] = new NumberToken(StringResources.ReadString(3165), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87712), EmbeddedDataReader.ReadDouble(87716), EmbeddedDataReader.ReadInt32(87724) != 0, EmbeddedDataReader.ReadInt32(87728) != 0) * InversingFactor, null);
					foreach (ActionBlock actionBlock in feedMove.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
					{
						interpreterResult.ActionBlocks.Add(actionBlock);
					}
				}
				else
				{
					NormalLinearMove linearMove = new NormalLinearMove();
					linearMove.ParameterSetMask = CurrentParamSetMask;
					linearMove.Coordinates[StringResources.ReadString(3165)] = new NumberToken(StringResources.ReadString(3165), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87732), EmbeddedDataReader.ReadDouble(87736), EmbeddedDataReader.ReadInt32(87744) != 0, EmbeddedDataReader.ReadInt32(87748) != 0) * InversingFactor, null);
					foreach (ActionBlock actionBlock in linearMove.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
					{
						interpreterResult.ActionBlocks.Add(actionBlock);
					}
				}
			}
			else
			{
				// On this path only the concurrency flag is changed; coordinate mode and feed mode
				// keep whatever the channel already had.
				currentChannel.SendActionsConcurrently(EmbeddedDataReader.ReadInt32(87752) != 0);
				// This threshold is read from its own embedded entry, so it can differ from the
				// one used in the arc branch.
				if (MRound(feedIncrement) > EmbeddedDataReader.ReadDouble(87756))
				{
					NormalLinearMove feedMove = new NormalLinearMove();
					feedMove.ParameterSetMask = CurrentParamSetMask;
					feedMove.Increment = new NumberToken(StringResources.ReadString(8338), feedIncrement, null);
					feedMove.Coordinates[StringResources.ReadString(3165)] = new NumberToken(StringResources.ReadString(3165), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87764), EmbeddedDataReader.ReadDouble(87768), EmbeddedDataReader.ReadInt32(87776) != 0, EmbeddedDataReader.ReadInt32(87780) != 0) * InversingFactor, null);
					foreach (ActionBlock actionBlock in feedMove.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
					{
						interpreterResult.ActionBlocks.Add(actionBlock);
					}
				}
				else
				{
					// Where the arc branch would make a linear move with no increment, this branch
					// makes a rapid move instead.
					RapidMoveFunction rapidMoveFunction = new RapidMoveFunction();
					rapidMoveFunction.ParameterSetMask = CurrentParamSetMask;
					rapidMoveFunction.Coordinates[StringResources.ReadString(3165)] = new NumberToken(StringResources.ReadString(3165), RValue(_InterpretationData, EmbeddedDataReader.ReadInt32(87784), EmbeddedDataReader.ReadDouble(87788), EmbeddedDataReader.ReadInt32(87796) != 0, EmbeddedDataReader.ReadInt32(87800) != 0) * InversingFactor, null);
					foreach (ActionBlock actionBlock in rapidMoveFunction.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
					{
						interpreterResult.ActionBlocks.Add(actionBlock);
					}
				}
			}
			// Runs after whichever of the move paths was taken, so the collet close is the last
			// generated step.
			CloseColletFunction closeColletFunction = new CloseColletFunction();
			closeColletFunction.ParameterSetMask = CurrentParamSetMask;
			foreach (ActionBlock actionBlock in closeColletFunction.Interprete(_InterpretationData).SelectMany((InterpreterResult x) => x.ActionBlocks))
			{
				interpreterResult.ActionBlocks.Add(actionBlock);
			}
			// AllActions is appended again after the generated blocks, matching the call before
			// them.
			interpreterResult.AddArrayOfBlocks(_InterpretationData.AllActions);
			List<InterpreterResult> results = new List<InterpreterResult>();
			results.Add(interpreterResult);
			return results;
		}
		/// <summary>
		/// Each code element gets a new instance with its parameters filled in. InversingFactor is
		/// not set here, so it stays 0 unless assigned elsewhere before Interprete runs.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			PreparingCuttingChannel2 preparingCuttingChannel = new PreparingCuttingChannel2();
			preparingCuttingChannel.FillFunctionParameters(_FunctionCodeElement);
			return preparingCuttingChannel;
		}
	}
}
