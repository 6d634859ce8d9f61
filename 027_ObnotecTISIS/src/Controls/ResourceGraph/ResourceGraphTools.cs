/*
 * Turns sorted axis and spindle position records from an ISO program analysis into point lists for
 * a resource graph. Each record list is first ordered by Position, then walked once, with the
 * previous record kept to add step, ramp or wrap points wherever the movement or value changes.
 * PrepareSpindleAxisPoints scales values through GetSpindlePointYFactor. PrepareSpindlePoints uses
 * the synchronization list that ExtractSpindleSynchronization builds from the channel layouts,
 * plus the positions of every spindle, to trace a follower spindle's speed off its master. The
 * methods share no state.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Media.Effects;
using Obnotec.ISIS.ISOAnalyzer.Data.Machine;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.Extra;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments.Point;
using Obnotec.ISIS.ISOAnalyzer.Data.Program;
using Obnotec.ISIS.ISOAnalyzer.Data.Scope;
using Obnotec.TISIS.Controls.ResourceGraph.data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Machine.Spindle.Modes;
using TISIS.Generator.Data;
using ISOAnalyzerTools = Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerTools;
using AxisPosition = TISIS.Generator.Data.AxisPosition;

namespace Obnotec.TISIS.Controls.ResourceGraph
{
	public static class ResourceGraphTools
	{
		/// <summary>
		/// Draws a stepped line: each record becomes a point, and when the movement changes, a
		/// point at the new position with the previous value is added first. With records (5, 100,
		/// M1) and (20, 200, M2) and factor k, the output is (0.5, feed·k), (5, 100k), (20, 100k),
		/// (20, 200k).
		/// </summary>
		public static ObservableCollection<ResourceValue> PrepareLinearAxisPoints(KeyValuePair<Axis, List<AxisPosition>> _AxisPositions)
		{
			var ret = new ObservableCollection<ResourceValue>();
			var orderedAxeResult = _AxisPositions.Value.OrderBy(x => x.Position).ToList();
			var axis = _AxisPositions.Key;
			// Z axes keep their raw values. Every other axis is scaled by this fixed factor.
			var axeValueX = 0.26458333333333333333333333333333;
			if (_AxisPositions.Key.IsZ())
			{
				axeValueX = 1;
			}
			// The first record sets the lead-in point and starts as the previous record, so the
			// first loop pass adds no step point.
			var lastRegister = orderedAxeResult.FirstOrDefault();
			if (lastRegister != null)
			{
				var s_PointObservation = lastRegister.Movement.GetTheoreticalObservation().FirstOrDefault(x => x.Axis == axis);
				if (s_PointObservation != null)
				{
					// The lead-in point sits 10 before the first position, but never below 0.5. It
					// takes the maximal feedrate of that movement's theoretical observation for
					// this axis, so it is skipped when no observation matches.
					ret.Add(new ResourceValue(Math.Max(lastRegister.Position - 10, 0.5), s_PointObservation.GetMaximalFeedrate() * axeValueX, lastRegister.Movement, true));
				}
			}
			foreach (var register in orderedAxeResult)
			{
				if (lastRegister != null)
				{
					if (lastRegister.Movement != register.Movement)
					{
						ret.Add(new ResourceValue(register.Position, lastRegister.Value * axeValueX, lastRegister.Movement, true));
					}
				}
				ret.Add(new ResourceValue(register.Position, register.Value * axeValueX, register.Movement, true));
				lastRegister = register;
			}
			return ret;
		}

		/// <summary>
		/// Draws scaled spindle values as a sawtooth of their fractional parts in [0, 1). For each
		/// whole number the scaled value passes between two records, a vertical 1/0 jump is added
		/// at the interpolated position.
		/// </summary>
		public static ObservableCollection<ResourceValue> PrepareSpindleAxisPoints(KeyValuePair<Axis, List<AxisPosition>> _AxisPositions)
		{
			var ret = new ObservableCollection<ResourceValue>();
			var orderedAxeResult = _AxisPositions.Value.OrderBy(x => x.Position).ToList();
			
			var lastRegister = orderedAxeResult.FirstOrDefault();

			if (lastRegister == null) { return ret; }

			// Empty input has already returned, so the first record can seed both the factor and
			// the integer part used for the first comparison.
			var yFactor = GetSpindlePointYFactor(lastRegister.Movement, _AxisPositions.Key);

			int lastLimitedValue = (int)(lastRegister.Value * yFactor) / 1;

			foreach (var register in orderedAxeResult)
			{
				yFactor = GetSpindlePointYFactor(register.Movement, _AxisPositions.Key);

				int limitedValue = (int)(register.Value * yFactor) / 1;
				
				if (lastRegister.Movement != register.Movement)
				{
					// Constant-speed movements show the unscaled fractional part. Other movements
					// show the scaled one.
					if (lastRegister.Movement.WithConstantSpeed)
					{
						ret.Add(new ResourceValue(register.Position, lastRegister.Value / 1 * 1 % 1, lastRegister.Movement, true));
					}
					else
					{
						ret.Add(new ResourceValue(register.Position, lastRegister.Value * yFactor % 1, lastRegister.Movement, true));
					}
					// After a movement change, the crossing search below and this record's final
					// point use the previous movement's factor.
					yFactor = GetSpindlePointYFactor(lastRegister.Movement, _AxisPositions.Key);
				}
				if (lastLimitedValue != limitedValue)
				{
					// Slope and intercept of the straight line through the previous and current
					// scaled values. They are used to solve for the position where each whole
					// number is reached.
					double newValueInPosition = (register.Value * yFactor - lastRegister.Value * yFactor) / (register.Position - lastRegister.Position);
					double newValueInPositionConst = (register.Value * yFactor) - (newValueInPosition * register.Position);

					if (lastLimitedValue < limitedValue)
					{
						// Next whole number above the previous scaled value. Example: previous 2.3
						// at 10, current 4.5 at 20, slope 0.22, intercept 0.1. The loop adds jumps
						// at (3−0.1)/0.22 ≈ 13.18 and (4−0.1)/0.22 ≈ 17.73, and the final point is
						// (20, 0.5).
						var lowestPosition = (lastRegister.Value * yFactor) + 1 - (lastRegister.Value * yFactor) % 1;

						while (lowestPosition < (register.Value * yFactor))
						{
							var finalPosition = (lowestPosition - newValueInPositionConst) / newValueInPosition;

							ret.Add(new ResourceValue(finalPosition, 1, register.Movement, true));
							ret.Add(new ResourceValue(finalPosition, 0, register.Movement, true));

							lowestPosition = lowestPosition + 1;
						}
					}
					else
					{
						// Falling values start at the floor of the previous scaled value. Each
						// jump goes 0 then 1, the mirror image of the rising case.
						var highestPosition = (lastRegister.Value * yFactor) - ((lastRegister.Value * yFactor) % 1);
						while (highestPosition > (register.Value * yFactor))
						{
							var finalPosition = (highestPosition - newValueInPositionConst) / newValueInPosition;
							ret.Add(new ResourceValue(finalPosition, 0, register.Movement, true));
							ret.Add(new ResourceValue(finalPosition, 1, register.Movement, true));

							highestPosition = highestPosition - 1;
						}
					}
				}
				if (register.Movement.WithConstantSpeed)
				{
					ret.Add(new ResourceValue(register.Position, register.Value / 1 * 1 % 1, register.Movement, true));
				}
				else
				{
					ret.Add(new ResourceValue(register.Position, register.Value * yFactor % 1, register.Movement, true));
				}
				lastRegister = register;
				// Recomputed with the current factor, which can differ from the one used for the
				// limitedValue of this pass.
				lastLimitedValue = (int)(register.Value * yFactor) / 1;
			}
			foreach (var item in ret)
			{
				Debug.WriteLine(string.Format(nameof(PrepareSpindleAxisPoints) + ":{0}:{1}", item.XStart, item.Y));
			}
			return ret;
		}

		/// <summary>
		/// Builds a follower spindle's speed curve. Changes become ramps from the speed in force to
		/// the new speed, with the ramp width taken from the action's maximal feedrate. Rigid or
		/// non-spindle records drop the curve to zero.
		/// </summary>
		public static ObservableCollection<ResourceValue> PrepareSpindlePoints(KeyValuePair<Spindle, List<SpindlePosition>> _SpindlePositions, List<Tuple<double, SpindleFunction>> _SpindleSynchronizations, Dictionary<Spindle, List<SpindlePosition>> _AllSpindlePositions)
		{
			var ret = new ObservableCollection<ResourceValue>();
			// mostUsedFeedrate holds the speed the next ramp starts from. isMaxValueSpindle is
			// true at the start or after a rigid or non-spindle record.
			double mostUsedFeedrate = 100;
			bool isMaxValueSpindle = false;

			var orderedSpindleResult = _SpindlePositions.Value.OrderBy(x => x.Position).ToList();
			var lastRegister = orderedSpindleResult.FirstOrDefault();

			if (lastRegister == null) { return ret; }
			if (lastRegister.Movement.MainAction is SpindleFunction f && f.Function != SpindleModeFunctions.RigidMode)
			{
				mostUsedFeedrate = f.GetFeedrates().MaxValue;
			}
			else
			{
				isMaxValueSpindle = true;
			}
			// Only synchronizations whose follower has this spindle's name take part.
			List<Tuple<double, SpindleFunction>> syncs = _SpindleSynchronizations.Where(x => x.Item2.GetSpindle().Follower.Name == _SpindlePositions.Key.Name).ToList();

			foreach (var register in orderedSpindleResult)
			{
				if (!(register.Movement.MainAction is SpindleFunction function) || function.Function == SpindleModeFunctions.RigidMode)
				{
					// A drop to zero is drawn only if the previous record was not already rigid or
					// non-spindle. On a rigid first record, it starts at the default 100.
					if (isMaxValueSpindle)
					{
						ret.Add(new ResourceValue(register.Position, mostUsedFeedrate, true));
						ret.Add(new ResourceValue(register.Position, 0, true));
						mostUsedFeedrate = register.Speed;
					}
					isMaxValueSpindle = true;
					lastRegister = register;
					continue;
				}
				if (isMaxValueSpindle)
				{
					// Looks for a synchronization at or after the previous record and before this
					// one. If none is found, one is made at this record from its own function.
					var sync = syncs.FirstOrDefault(x => x.Item1 >= lastRegister.Position && x.Item1 < register.Position);
					if (sync == null)
					{
						if (function.GetSpindle() != null)
						{
							sync = new Tuple<double, SpindleFunction>(register.Position, function);
						}
					}
					if (sync != null)
					{
						var differentSpindle = _AllSpindlePositions.FirstOrDefault(x => x.Key.Name == sync.Item2.GetSpindle().Master.Name);
						if (differentSpindle.Key != null)
						{
							// The ratio is numerator/denominator of the synchronization, made
							// negative for Clockwise. Example: 2/1 with Clockwise gives −2, so a
							// master speed of 1000 shows as −2000.
							double ratio = (sync.Item2.Function == SpindleModeFunctions.Clockwise ? -1 : 1) * (double)sync.Item2.GetSpindle().SynchronizationNumerator / sync.Item2.GetSpindle().SynchronizationDenominator;

							var onToDisplay = differentSpindle.Value.LastOrDefault(x => x.Position <= register.Position);
							if (onToDisplay != null)
							{
								ret.Add(new ResourceValue(sync.Item1, mostUsedFeedrate, true));
								ret.Add(new ResourceValue(sync.Item1 + sync.Item2.GetMaximalFeedrate(), ratio * onToDisplay.Speed, true));
								mostUsedFeedrate = ratio * onToDisplay.Speed;
							}
							// Master speed changes strictly between the two records are copied as
							// ramps scaled by the same ratio.
							var items = differentSpindle.Value.Where(x => x.Position > lastRegister.Position && x.Position < register.Position).Where(x => x.Movement.MainAction is SpindleFunction);
							foreach (var item in items)
							{
								ret.Add(new ResourceValue(item.Position, mostUsedFeedrate, true));
								ret.Add(new ResourceValue(item.Position + item.Movement.MainAction.GetMaximalFeedrate(), ratio * item.Speed, true));
								mostUsedFeedrate = ratio * item.Speed;
							}
						}
					}

					if (function.Function != SpindleModeFunctions.RigidMode && function.Function != SpindleModeFunctions.RigidModeOff)
					{
						ret.Add(new ResourceValue(register.Position, mostUsedFeedrate, true));
						ret.Add(new ResourceValue(register.Position + register.Movement.MainAction.GetMaximalFeedrate(), register.Speed, true));
						mostUsedFeedrate = register.Speed;
					}
				}
				else
				{
					// Two consecutive spindle-function records restart from zero before ramping to
					// the new speed.
					ret.Add(new ResourceValue(register.Position, 0, true));
					ret.Add(new ResourceValue(register.Position, 0, true));
					ret.Add(new ResourceValue(register.Position + register.Movement.MainAction.GetMaximalFeedrate(), register.Speed, true));
					mostUsedFeedrate = register.Speed;
				}
				isMaxValueSpindle = false;
				lastRegister = register;
			}
			// Keeps a point only if its position is not smaller than the last kept one, so ramp
			// ends that overlap a later start are dropped. Positions 5, 8, 7, 9 keep 5, 8, 9.
			var result = new ObservableCollection<ResourceValue>();

			ResourceValue lastValueRegister = null;
			foreach (var item in ret)
			{
				if (lastValueRegister != null && lastValueRegister.XStart <= item.XStart)
				{
					result.Add(lastValueRegister);
					lastValueRegister = item;
				}
				if (lastValueRegister == null)
				{
					lastValueRegister = item;
				}
			}
			if (lastValueRegister != null)
			{
				result.Add(lastValueRegister);
			}
			return result;
		}

		/// <summary>
		/// Fallback with no position data: one point at 0.5 with the named spindle's maximum RPM.
		/// Otherwise, one point at 2 with the named axis's maximal feedrate. Otherwise, an empty
		/// list. Only the first channel and the first interpretation are searched.
		/// </summary>
		public static ObservableCollection<ResourceValue> PrepareAxisSpindleWithoutResult(ISOAnalyzerOutput _AnalyzerResult, string _ResourceName)
		{
			var ret = new ObservableCollection<ResourceValue>();
			
			var spindle = _AnalyzerResult?.Channels?.FirstOrDefault()?
										  .ObjectInterpretation?.FirstOrDefault()?
											.InterpretationDataGeneral?
											.GetSpindles()?.FirstOrDefault(x => x.Key.Name == _ResourceName);
			
			if (spindle?.Value?.GetMaxRPM() != null)
			{
				var maxSpeed = spindle.Value.Value.GetMaxRPM();
				ret.Add(new ResourceValue(0.5, maxSpeed, true));

				return ret;
			}
			var p_GraphSpindle = _AnalyzerResult?.Channels?.FirstOrDefault()?
										  .ObjectInterpretation?.FirstOrDefault()?
											.InterpretationDataGeneral?
											.GetAxis(_ResourceName);
			if (p_GraphSpindle != null)
			{
				ret.Add(new ResourceValue(2 * 1, p_GraphSpindle.GetMaximalFeedrate(), true));
				return ret;
			}
			return ret;
		}

		/// <summary>
		/// Collects every spindle synchronization and polygoning action from all layouts of the
		/// channel, each paired with its position, for PrepareSpindlePoints. It returns an empty
		/// list when there is no analyzer output.
		/// </summary>
		public static List<Tuple<double, SpindleFunction>> ExtractSpindleSynchronization(ProgramViewModel _ProgramViewModel)
		{
			List<Tuple<double, SpindleFunction>> syncs = new List<Tuple<double, SpindleFunction>>();
			if (_ProgramViewModel?.GetISOAnalyzerOutput() != null)
			{
				foreach (var item in _ProgramViewModel.GetChannel().Layouts.Values)
				{
					IEnumerable<Tuple<double, MachineAction>> sync = item.Where(x => x.Item2.MainAction is SpindleSynchronization || x.Item2.MainAction is EnablePolygoningFunction);
					foreach (var spindleSyncAction in sync)
					{
						syncs.Add(new Tuple<double, SpindleFunction>(spindleSyncAction.Item1, (SpindleFunction)spindleSyncAction.Item2));
					}
				}
			}
			return syncs;
		}

		/// <summary>
		/// Returns 100 for non-spindle axes. For spindles it returns 100/(max·20), which is 5/max:
		/// a milling maximum of 10 per revolution gives 0.5. A spindle with no matching observation
		/// uses the default 10. A non-positive maximum leaves 100.
		/// </summary>
		static double GetSpindlePointYFactor(Movement _Movement, Axis _Axis)
		{
			double maxValue = 10;
			double ySizePercent = 100;
			var point = _Movement.GetTheoreticalObservation().FirstOrDefault(x => x.Axis == _Axis && _Axis.AxisType == AxisTypes.Spindle);

			if (point != null)
			{
				maxValue = point.GetMillingMaxFeedratePerRevolution();
			}
			if (_Axis.AxisType == AxisTypes.Spindle)
			{
				if (maxValue > 0)
				{
					ySizePercent = 100 / (maxValue * 20);
				}
			}
			return ySizePercent;
		}
	}
}
