/*
 * Scans the machine's collision checks against the axis positions a generation run produced, and
 * reports each angular range where a check's expression holds. For every check it groups the
 * positions of its axes by rounded angle, walks those angles in ascending order and evaluates the
 * expression at each one. It also brings in a per-axis register value drawn from the program
 * editors. A run of matching angles becomes one range. The movements inside that range are then
 * reported, per program, as warnings or errors in the result.
 */
using Operator = ISOTextEditor.Data.Enums.Operator;
using Program = Obnotec.ISIS.ISOAnalyzer.Data.Movements.Program;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Engine;
using Obnotec.ISIS.ISOAnalyzer.IO;
using Obnotec.TISIS.Database;
using Exception = System.Exception;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Logic;
using TISIS.Generator.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using TISIS.Generator.Exception;
using ISOTextEditor;

namespace TISIS.Generator
{
	public partial class Generator
	{
		public void CheckCollision(GeneratorResult _GeneratorResult, System.Collections.ObjectModel.ObservableCollection<ProgramEditor> _ProgramEditors)
		{
			// Each check is handled on its own; the cache, displacements and range state below are
			// rebuilt for every check.
			foreach (var _CollisionCheck in this.Machine.CollisionChecks)
			{
				// An axis with no entry in the result still gets an empty list, so every axis of
				// the check is present as a key.
				var _Cache = new Dictionary<string, List<AxisPosition>>();
				var _RelativeDisplacements = new List<Tuple<string, double>>();
				foreach (var _Axis in _CollisionCheck.Axes)
				{
					// A missing match yields the default pair, which is detected by comparing with
					// default rather than by checking for null.
					var _AxisMachine = _GeneratorResult.AxisPositions.FirstOrDefault(o => o.Key.Name.Equals(_Axis));
					_Cache.Add(_Axis, _AxisMachine.Equals(default(KeyValuePair<Axis, List<AxisPosition>>)) ? new List<AxisPosition>() :
															 _AxisMachine.Value);

					_RelativeDisplacements.Add(new Tuple<string, double>(_Axis, FindAxisRegisterValue(_Axis, _ProgramEditors)));
				}
				// Keys are angles scaled to integers, so positions that round to the same angle
				// share one bucket.
				var _Collision = new Dictionary<int, List<Tuple<string, double>>>();
				foreach (var _AxisCache in _Cache)
				{
					foreach (var _AxisPosition in _AxisCache.Value.OrderBy(o => o.Position))
					{
						// The position is rounded and then scaled to an integer key; with a factor
						// of 100, 12.504 rounds to 12.5 and becomes 1250.
						var _IniProgramDisplacement = (int)(Math.Round(_AxisPosition.Position, ConstantManager.DecimalPrecision) * ConstantManager.FactorPrecision);
						if (!_Collision.ContainsKey(_IniProgramDisplacement)) _Collision.Add(_IniProgramDisplacement, new List<Tuple<string, double>>());
						// Positions are visited in ascending order, so only the first value for an
						// axis at a given key is kept and later ones are ignored.
						if (_Collision[_IniProgramDisplacement].All(o => !o.Item1.Equals(_AxisCache.Key))) _Collision[_IniProgramDisplacement].Add(new Tuple<string, double>(_AxisCache.Key, _AxisPosition.Value));
					}
				}

				var _InCollision = false;
				// 360 degrees in scaled units serves as the marker for "no range start recorded
				// yet".
				int _MinStart = 360 * ConstantManager.FactorPrecision;
				var _Ordered = _Collision.OrderBy(o => o.Key).ToList();
				foreach (var _Displarcement in _Ordered)
				{
					// The list at this key is passed together with the register values before it
					// is turned into the name/value map that the expression reads.
					MergeTupleLists(_Displarcement.Value, _RelativeDisplacements);
					var _Values = new Dictionary<string, double>();
					foreach (var _Value in _Displarcement.Value) _Values.Add(_Value.Item1, _Value.Item2);

					var _Matches = _CollisionCheck.Expression.Evaluate(_Values);
					if (_Matches)
					{
						_InCollision = true;
						// Only the first matching key of a run is kept as its start.
						if (_MinStart == 360 * ConstantManager.FactorPrecision) _MinStart = _Displarcement.Key;
					}
					// A range closes at the first non-matching key, or at the last key while still
					// matching. With keys 100, 200, 300 and 400, where only 200 and 300 match, the
					// range runs from 200 to 400.
					if ((!_Matches || _Displarcement.Key == _Ordered[_Ordered.Count - 1].Key) && _InCollision)
					{
						// Dividing by the factor turns the scaled keys back into degrees for the
						// position filter and the message parameters.
						var _IniDegree = _MinStart / (double)ConstantManager.FactorPrecision;
						var _EndDegree = _Displarcement.Key / (double)ConstantManager.FactorPrecision;
						// Movements are grouped by program number, and each movement is kept only
						// once per program.
						var _Movements = new Dictionary<int, List<Movement>>();
						foreach (var _AxisProgram in _CollisionCheck.Axes)
						{
							var _KeyValuePair = _GeneratorResult.AxisPositions.FirstOrDefault(o => o.Key.Name.Equals(_AxisProgram));
							if (!_KeyValuePair.Equals(default(KeyValuePair<Axis, List<AxisPosition>>)))
							{
								// Both ends are inclusive, so movements at the angle that closes
								// the range are reported too.
								foreach (var _AxisPosition in _KeyValuePair.Value.Where(o => o.Position >= _IniDegree && o.Position <= _EndDegree))
								{
									if (!_Movements.ContainsKey(_AxisPosition.Program.Number)) _Movements.Add(_AxisPosition.Program.Number, new List<Movement>());
									if (!_Movements[_AxisPosition.Program.Number].Contains(_AxisPosition.Movement)) _Movements[_AxisPosition.Program.Number].Add(_AxisPosition.Movement);
								}
							}
						}
						foreach (var _Movement in _Movements)
						{
							var _Params = new List<object>();
							_Params.Add(_IniDegree);
							_Params.Add(_EndDegree);
							// Inserting each axis at index 0 reverses the axis order ahead of the
							// two angles, so axes X, Y give [Y, X, start, end].
							foreach (var _Axis in _CollisionCheck.Axes) _Params.Insert(0, _Axis);
							// One exception is produced per movement, carrying that movement's
							// line number, and each exception holds all of the program's movements
							// in the range.
							foreach (var _MovementItem in _Movement.Value)
							{
								// Only these two post-processors produce reports; any other value
								// leaves the range unreported.
								switch (this.Machine.PostProcessor)
								{
									case EnumPostProcessor.Pages:
										// Without the spindle-tool flag the findings are warnings.
										// With it they are errors. The single-axis and multi-axis
										// cases use different messages.
										if (!_CollisionCheck.WitdhSpindleTool)
										{
											if (_CollisionCheck.Axes.Count == 1)
											{
												var _Exception = new GeneratorException(Resources.Program.RadiusCollisionInProgramAndTool, _Params.ToArray());
												_Exception.LineNumber = _MovementItem.Block.LineNumber;
												_Exception.AddMovements(_Movement.Value);
												_GeneratorResult.Warnings.Add(_Exception);
											}
											else
											{
												var _Exception = new GeneratorException(Resources.Program.RadiusCollisionInProgramAndPart, _Params.ToArray());
												_Exception.LineNumber = _MovementItem.Block.LineNumber;
												_Exception.AddMovements(_Movement.Value);
												_GeneratorResult.Warnings.Add(_Exception);
											}
										}
										else if (_CollisionCheck.Axes.Count == 1)
										{
											var _Exception = new GeneratorException(Resources.Program.SameAxisInSameDisplacementWidthToolRotate, _Params.ToArray());
											_Exception.LineNumber = _MovementItem.Block.LineNumber;
											_Exception.AddMovements(_Movement.Value);
											_GeneratorResult.Errors.Add(_Exception);
										}
										else
										{
											var _Exception = new GeneratorException(Resources.Program.SameAxisDifferentDisplacementWidthToolRotate, _Params.ToArray());
											_Exception.LineNumber = _MovementItem.Block.LineNumber;
											_Exception.AddMovements(_Movement.Value);
											_GeneratorResult.Errors.Add(_Exception);
										}
										break;
									// Same structure as the case above, using the M63 variants of
									// each message.
									case EnumPostProcessor.Mitsubishi:
										if (!_CollisionCheck.WitdhSpindleTool)
										{
											if (_CollisionCheck.Axes.Count == 1)
											{
												var _Exception = new GeneratorException(Resources.Program.RadiusCollisionInProgramAndToolM63, _Params.ToArray());
												_Exception.LineNumber = _MovementItem.Block.LineNumber;
												_Exception.AddMovements(_Movement.Value);
												_GeneratorResult.Warnings.Add(_Exception);
											}
											else
											{
												var _Exception = new GeneratorException(Resources.Program.RadiusCollisionInProgramAndPartM63, _Params.ToArray());
												_Exception.LineNumber = _MovementItem.Block.LineNumber;
												_Exception.AddMovements(_Movement.Value);
												_GeneratorResult.Warnings.Add(_Exception);
											}
										}
										else if (_CollisionCheck.Axes.Count == 1)
										{
											var _Exception = new GeneratorException(Resources.Program.SameAxisInSameDisplacementWidthToolRotateM63, _Params.ToArray());
											_Exception.LineNumber = _MovementItem.Block.LineNumber;
											_Exception.AddMovements(_Movement.Value);
											_GeneratorResult.Errors.Add(_Exception);
										}
										else
										{
											var _Exception = new GeneratorException(Resources.Program.SameAxisDifferentDisplacementWidthToolRotateM63, _Params.ToArray());
											_Exception.LineNumber = _MovementItem.Block.LineNumber;
											_Exception.AddMovements(_Movement.Value);
											_GeneratorResult.Errors.Add(_Exception);
										}
										break;
								}
							}
						}
						//Reset
						_InCollision = false;
						// Clearing the state lets a later run of matching keys open a new range
						// with its own start.
						_MinStart = 360 * ConstantManager.FactorPrecision;
					}
				}
			}
		}
	}
}
