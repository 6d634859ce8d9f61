/*
 * Interprets a tool-compensation-off code element into a single interpreter result. In workpiece
 * mode, when a principal plane is found, it builds a rapid move to the current workpiece positions
 * of the plane's two axes. It interprets that move, adds the move's action blocks to the result
 * and marks the result's plain zones as compensation off. In every mode it then sets the default
 * compensation to OFF and clears the channel's compensation flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
	public partial class ToolCompensationOff : SimpleFunction
		{
		public ToolCompensationOff ()
			: base ()
			{
			}

		public override IEnumerable<InterpreterResult> Interprete (InterpretationDataGeneral _InterpretationData)
			{
			// Finds the channel being interpreted; no match gives a default pair with a null
			// Value.
			KeyValuePair<Int32, InterpretationDataChannel> _keyValuePairChannel = _InterpretationData.Channels.FirstOrDefault (_kvp => _kvp.Key == _InterpretationData.Channel);
			InterpretationDataChannel _dataChannel = _keyValuePairChannel.Value;

			// The returned list only ever holds the one result built below.
			List<InterpreterResult> _lstInterpreterResult = InterpreterResult.GetList ();

			InterpreterResult _res = InterpreterResult.Get ();
			InterpreterResultStatus (_res, this);
			InterpreterResultPartialInitialData (_res, this.CodeElementFunction, _InterpretationData);

			// Compensation stays flagged for every channel except Axes2Channel0 until the rapid
			// move below clears it. Outside workpiece mode, or with no plane, the flag is cleared
			// after the mode check.
			_dataChannel.IsToolComensationActivated = _InterpretationData.NumberChannel != EnumChannelNumbers.Axes2Channel0;
			_res.IsRecalculateLimits = false;

			Tuple<Axis, Axis> _axisPrincipalPlane = null;

			if (_InterpretationData.InterpretationDataDefaults.EnumInterpreterMode == EnumInterpreterMode.Workpiece)
				{
				if (GetPrincipalPlane (_InterpretationData, out _axisPrincipalPlane))
					{
					RapidMoveFunction _moveFunction = new RapidMoveFunction ();
					_moveFunction.PrepareFunction (this);

					AxisRegister _axisRegisterContour = _InterpretationData.GetAxis (_axisPrincipalPlane.Item1.Register.AxisName);
					// An axis in diameter mode doubles its workpiece value before it becomes the
					// move target, so an ActualWPValue of 12.5 is written as 25; other axes use it
					// unchanged.
					Double _factor = _InterpretationData.IsDiameter (_axisPrincipalPlane.Item1) ? 2 : 1;
					// Without a register the target falls back to 0.0 as a length with Definition
					// origin instead of a current position.
					if (_axisRegisterContour != null)
						_moveFunction.GetActualParam (_axisPrincipalPlane.Item1.Register.AxisNameString).SetValueDouble (_axisRegisterContour.ActualWPValue * _factor);
					else
						_moveFunction.GetActualParam (_axisPrincipalPlane.Item1.Register.AxisNameString).SetValueDouble (0.0, EnumUnitType.Length, EnumValueModificationOrigin.Definition);

					AxisRegister _axisRegisterPerpendicular = _InterpretationData.GetAxis (_axisPrincipalPlane.Item2.Register.AxisName);
					// The perpendicular axis gets the same diameter doubling and zero fallback as
					// the contour axis above.
					_factor = _InterpretationData.IsDiameter (_axisPrincipalPlane.Item2) ? 2 : 1;
					if (_axisRegisterPerpendicular != null)
						_moveFunction.GetActualParam (_axisPrincipalPlane.Item2.Register.AxisNameString).SetValueDouble (_axisRegisterPerpendicular.ActualWPValue * _factor);
					else
						_moveFunction.GetActualParam (_axisPrincipalPlane.Item2.Register.AxisNameString).SetValueDouble (0.0, EnumUnitType.Length, EnumValueModificationOrigin.Definition);

					// The rapid move is interpreted against the same interpretation data, and
					// every action block of every result it yields is added to this result's
					// machine actions.
					foreach (ActionBlock _ActionBlock in _moveFunction.Interprete (_InterpretationData).SelectMany (_cc => _cc.GetActionBlocks ()))
						this.AddMachineActionComplete (_res.MachineActions, _ActionBlock);
					// Only plain zones already attached to this result are marked, which includes
					// any the rapid move's actions brought in.
					_res.GetPlainZones ().ToList ().ForEach (_cc => _cc.IsToolCompensationOn = false);
					_dataChannel.IsToolComensationActivated = false;
					}
				}

			// This runs whether or not a move was generated, so compensation is always OFF in the
			// defaults afterwards.
			_InterpretationData.InterpretationDataDefaults.EnumToolCompensation = EnumToolCompensation.OFF;
			_dataChannel.IsToolComensationActivated = false;

			_lstInterpreterResult.Add (_res);
			return _lstInterpreterResult;
			}

		public override IInterpretableFunction CreateInstance (CodeElement _FunctionCodeElement)
			{
			// Each code element gets its own prepared instance, so no state from one call carries
			// into another.
			ToolCompensationOff _toolCompensationOn = new ToolCompensationOff ();
			_toolCompensationOn.PrepareFunction (_FunctionCodeElement);
			return _toolCompensationOn;
			}
		}
	}
