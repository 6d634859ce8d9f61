using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ProgramingError;
using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.MultiProgram
{
	/// <summary>
	/// Clase que se encarga de comparar las salidas del analizador para el simulador
	/// </summary>
	public static class OutputComparator
	{

		#region Constants

		/// <summary>
		/// Tolerance for IsEqual, loaded once from resources when the class is first used.
		/// </summary>
		private static readonly double Epsilon = ResourceReader.ReadDouble(18284);

		#endregion Constants

		#region Methods

		/// <summary>
		/// Comparación del último estado.
		/// </summary>
		/// <param name="_Val1">El val1.</param>
		/// <param name="_Val2">El val2.</param>
		/// <returns></returns>
		public static bool ISOAnalyserOutputIsEqual(InterpretationDataGeneral _Val1, InterpretationDataGeneral _Val2)
		{
			// Either state missing counts as not equal.
			if (_Val1 == null || _Val2 == null)
				return false;
			List<SuccessionErrorBase> succesionErrors = new List<SuccessionErrorBase>();

			InterpretationDataGeneral val1 = _Val1;
			InterpretationDataGeneral val2 = _Val2;
			if ((val1 == null) && (val2 == null))
			{
				return false;
			}
			if ((val1 == null) || (val2 == null))
			{
				return null != null;
			}
			{
				succesionErrors.AddRange(CheckInterpretionDataGeneral(val1, val2));
			}
	

			// Equal only when no difference of any kind was collected.
			return succesionErrors.Count == default(int);
		}

		/// <summary>
		/// Gets the last state.
		/// </summary>
		/// <param name="_AnalyzerOutput">The analyzer output.</param>
		/// <returns></returns>
		public static InterpretationDataGeneral GetLastState(ISOAnalyzerOutput _AnalyzerOutput)
		{
			InterpretationDataGeneral interpretationDataGeneral = null;

			// Picks the most recent final state across channels. Each channel contributes the data
			// of its last interpreter result, and the one with the highest TimeStamp wins. On a
			// tie, the later channel in enumeration order wins because of >=. It returns null when
			// no channel has results.
			foreach (ISOAnalyzerChannelResult isoAnalyzerChannelResult in _AnalyzerOutput.AnalyzerChannelResults)
			{
				InterpreterResult interpreterResult = isoAnalyzerChannelResult.InterpreterResults.LastOrDefault();
				InterpretationDataGeneral InterpretationDataGeneral = interpreterResult != null ? interpreterResult.InterpretationDataGeneral : null;

				if (InterpretationDataGeneral != null)
				{
					if (interpretationDataGeneral == null)
					{
						interpretationDataGeneral = InterpretationDataGeneral;
					}
					else if (InterpretationDataGeneral.TimeStamp >= interpretationDataGeneral.TimeStamp)
					{
						interpretationDataGeneral = InterpretationDataGeneral;
					}
				}
			}

			return interpretationDataGeneral;

		}

		/// <summary>
		/// Comparación entre datos del interpretador.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		public static List<SuccessionErrorBase> CheckInterpretionDataGeneral(InterpretationDataGeneral _Source, InterpretationDataGeneral _Target)
		{
			List<SuccessionErrorBase> succesionErrors = new List<SuccessionErrorBase>();

			// Order of the returned list: spindles, then each channel's axes followed by its tool,
			// then variables.
			succesionErrors.AddRange(CheckSpindleHash(_Source.SpindlesHash, _Target.SpindlesHash));
			{
				foreach (int channel in _Source.Channels.Keys)
				{
					// The target channel is read with the source's key, so every source channel
					// must exist in the target or the indexer throws. Channels that exist only in
					// the target are never checked.
					List<SuccessionErrorBase> channelErrors = CheckGeometryEntity(_Source.Channels[channel].AxesHash, _Target.Channels[channel].AxesHash);

					// The axis comparer does not know the channel, so it is stamped here. The
					// generic null-table error is not an AxisError and keeps no channel.
					foreach (SuccessionErrorBase error in channelErrors)
					{
						if (error is AxisError)
						{
							((AxisError)error).Channel = channel;
						}
					}

					succesionErrors.AddRange(channelErrors);

					// A null source tool with a non-null target throws when its fields are read; a
					// null target alone gives a ToolError.
					if (!CompareActiveToolValue(_Source.Channels[channel].ActiveTool, _Target.Channels[channel].ActiveTool))
					{
						ToolError e = new ToolError();
						e.Channel = channel;
						e.SourceActiveTool = _Source.Channels[channel].ActiveTool;
						e.DestinationActiveTool = _Target.Channels[channel].ActiveTool;

						succesionErrors.Add(e);
					}

				}
			}
			succesionErrors.AddRange(CheckVariablesHash(_Source.VariablesHash, _Target.VariablesHash));

			return succesionErrors;
		}

		/// <summary>
		/// Comparación entre dos hash de datos de husillos.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static List<SuccessionErrorBase> CheckSpindleHash(IDictionary<Spindle, SpindleRegister> _Source, IDictionary<Spindle, SpindleRegister> _Target)
		{
			List<SuccessionErrorBase> succesionErrors = new List<SuccessionErrorBase>();

			// An empty source spindle table matches a target whose spindles all have a zero value,
			// so stopped spindles on one side do not count as a difference. An empty target also
			// passes here. If any target spindle is turning, the full comparison below runs.
			if (_Source != null && _Source.Count == default(int))
			{
				bool final = true;
				foreach (KeyValuePair<Spindle, SpindleRegister> item in _Target)
				{
					final &= item.Value.SpindleValue == default(int);
				}

				if (final)
				{
					return succesionErrors;
				}
			}

			// Reference equality, so the same table passed on both sides, or null on both sides,
			// yields no errors.
			if (_Source == _Target)
			{
				return succesionErrors;
			}

			// Only one side can be null here; that produces a single generic error instead of
			// per-spindle errors.
			if (_Source == null || _Target == null)
			{
				SuccessionError e = new SuccessionError();
				e.SetNormalMessage(TSsc.ProgramComparerControl_SpindlesAreNotWell);
				succesionErrors.Add(e);

				return succesionErrors;
			}

			foreach (KeyValuePair<Spindle, SpindleRegister> value in _Source)
			{
				// Every spindle type currently goes through the same comparison.
				switch (value.Value.SpindleType)
				{
					default:
						{
							SpindleRegister target;
							if (!_Target.TryGetValue(value.Key, out target))
							{
								SpindleError spindleError = new SpindleError();
								spindleError.Spindle = value.Key;
								succesionErrors.Add(spindleError);
							}
							else
							{
								if (!CompareSpindleRegister(value.Value, target))
								{
									SpindleError spindleError = new SpindleError();
									spindleError.Spindle = value.Key;
									spindleError.Target = target;
									succesionErrors.Add(spindleError);
								}
							}

						}
						break;
				}

			}

			// Keys only in the target are looked for only when the target is larger. With equal
			// counts, every missing source key was already reported above, so each target-only key
			// is matched by a reported source-only key.
			if (_Source.Count < _Target.Count)
			{
				foreach (KeyValuePair<Spindle, SpindleRegister> value in _Target)
				{
					if (!_Source.ContainsKey(value.Key))
					{
						SpindleError spindleError = new SpindleError();
						spindleError.Spindle = value.Key;
						succesionErrors.Add(spindleError);
					}
				}
			}

			return succesionErrors;
		}

		/// <summary>
		/// Comparación entre dos hash de datos de ejes.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static List<SuccessionErrorBase> CheckGeometryEntity(IDictionary<Axis, AxisRegister> _Source, IDictionary<Axis, AxisRegister> _Target)
		{
			List<SuccessionErrorBase> succesionErrors = new List<SuccessionErrorBase>();

			if (_Source == _Target)
			{
				return succesionErrors;
			}

			if (_Source == null || _Target == null)
			{
				SuccessionError e = new SuccessionError();
				e.SetNormalMessage(TSsc.ProgramComparerControl_GeometricEntitiesAreNotWell);
				succesionErrors.Add(e);

				return succesionErrors;
			}

			foreach (KeyValuePair<Axis, AxisRegister> value in _Source)
			{
				AxisRegister target;
				// An axis missing from the target gives an error with only Source set.
				if (!_Target.TryGetValue(value.Key, out target))
				{
					AxisError axis = new AxisError();
					axis.Source = value.Value;
					succesionErrors.Add(axis);
				}
				else
				{
					if (!CompareGeometryEntity(value.Value, target))
					{
						AxisError axis = new AxisError();
						axis.Source = value.Value;
						axis.Target = target;
						succesionErrors.Add(axis);
					}
				}
			}

			// Same rule as for spindles: a target-only axis is listed separately, and it carries
			// only Target, whereas a source-only axis carries only Source.
			if (_Source.Count < _Target.Count)
			{
				foreach (KeyValuePair<Axis, AxisRegister> value in _Target)
				{
					if (!_Source.ContainsKey(value.Key))
					{
						AxisError axis = new AxisError();
						axis.Target = value.Value;
						succesionErrors.Add(axis);
					}
				}
			}

			return succesionErrors;
		}

		/// <summary>
		/// Comparación entre dos hash de datos de variables.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static List<SuccessionErrorBase> CheckVariablesHash(IDictionary<int, double> _Source, IDictionary<int, double> _Target)
		{
			List<SuccessionErrorBase> succesionErrors = new List<SuccessionErrorBase>();

			if (_Source == _Target)
			{
				return succesionErrors;
			}

			if (_Source == null || _Target == null)
			{
				SuccessionError e = new SuccessionError();
				e.SetNormalMessage(TSsc.ProgramComparerControl_VariablesAreNotWell);
				succesionErrors.Add(e);

				return succesionErrors;
			}

			foreach (KeyValuePair<int, double> item in _Source)
			{
				double target;

				if (!_Target.TryGetValue(item.Key, out target))
				{
					VariableError variableError = new VariableError();
					variableError.SourceVariable = item.Key;
					succesionErrors.Add(variableError);
				}

				else
				{
					double source = item.Value;

					// Variables use exact equality, not the Epsilon tolerance, so two values that
					// differ only by rounding are reported as different.
					if (!source.Equals(target))
					{
						VariableError variableError = new VariableError();
						variableError.SourceVariable = item.Key;
						variableError.Source = item.Value;
						variableError.TargetVariable = item.Key;
						variableError.Target = target;

						succesionErrors.Add(variableError);
					}
				}
			}

			// A target-only variable is reported with only TargetVariable set; a source-only one
			// has only SourceVariable set.
			if (_Source.Count < _Target.Count)
			{
				foreach (int item in _Target.Keys)
				{
					if (!_Source.ContainsKey(item))
					{
						VariableError variableError = new VariableError();
						variableError.TargetVariable = item;
						succesionErrors.Add(variableError);
					}
				}
			}

			return succesionErrors;
		}

		/// <summary>
		/// Comparación entre dos registros de husillos.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static bool CompareSpindleRegister(SpindleRegister _Source, SpindleRegister _Target)
		{
			if (_Target == null)
			{
				return false;
			}

			// Mode is checked only after the values match within Epsilon.
			if (IsEqual(_Source.SpindleValue, _Target.SpindleValue))
				return _Source.SpindleMode == _Target.SpindleMode;

			return false;
		}

		/// <summary>
		/// Comparación entre dos registros de ejes.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static bool CompareGeometryEntity(AxisRegister _Source, AxisRegister _Target)
		{
			if (_Target == null)
			{
				return false;
			}

			// Rotary axes are compared after folding into [0, 360), so angles that differ by a
			// whole number of turns count as equal. The extra +360 keeps negatives in range,
			// since C# % keeps the sign of the dividend: -30 % 360 = -30, then (-30 + 360) %
			// 360 = 330, the same as 330. Any other axis type is compared unmodified.
			double converted = _Source.Axis.AxisType == Axis.AxisTypes.Rotary ? (_Source.AxisValue.GetValue() % 360 + 360) % 360 : _Source.AxisValue.GetValue();
			// The fold uses the source axis's type for the target value as well, so both sides go
			// through the same conversion even if the target register's own axis differs.
			double converted2 = _Source.Axis.AxisType == Axis.AxisTypes.Rotary ? (_Target.AxisValue.GetValue() % 360 + 360) % 360 : _Target.AxisValue.GetValue();


			if (IsEqual(converted, converted2))
			{
				// The register's SetValue is a method (it sets the program position); its geometry is compared here.
				return IsEqual(_Source.GeometryValue, _Target.GeometryValue);
			}

			return false;
		}

		/// <summary>
		/// Comparación entre dos registros de herramientas.
		/// </summary>
		/// <param name="_Source">The source.</param>
		/// <param name="_Target">The target.</param>
		/// <returns></returns>
		private static bool CompareActiveToolValue(ActiveToolValue _Source, ActiveToolValue _Target)
		{
			if (_Target == null)
			{
				return false;
			}

			if (_Source.Order == _Target.Order)
				return _Source.Memory == _Target.Memory;

			return false;
		}

		/// <summary>
		/// Comprueba si la diferencia entre dos valores es menor que el valor épsilon.
		/// </summary>
		/// <param name="_Val1">The val1.</param>
		/// <param name="_Val2">The val2.</param>
		/// <returns></returns>
		private static bool IsEqual(double _Val1, double _Val2)
		{
			// True when the absolute difference is at most Epsilon, so a difference exactly equal
			// to Epsilon still counts as equal.
			return (Math.Abs(_Val1 - _Val2) <= Epsilon ? 0 : 1) == default(int);
		}
		#endregion Methods
	}
}
