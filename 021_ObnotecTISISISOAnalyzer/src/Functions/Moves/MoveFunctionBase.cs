/*
 * Turns a move block's axis words into numeric values for the current channel and keeps one
 * snapshot per call. CreateComputedAxisValues builds m_ComputedAxisValues from AxisValues on its
 * first call only. On every call it walks the channel's usable axes, adds default entries for axes
 * the block omits, re-evaluates constant or variable words and appends a copy of the result to
 * m_ComputedAxisValuesList. ComputeCAxisCylindricInterpolation rescales entries of
 * m_ComputedAxisValues for spindle-linked axes, so it reads a dictionary that stays null until
 * CreateComputedAxisValues has filled it.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

#endregion

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunctionBase : SimpleFunction
    {
		#region Constructor

	    /// <summary>
	    /// The computed dictionary starts null, so the first CreateComputedAxisValues call is the
	    /// one that builds it, while AxisValues and the snapshot list start empty.
	    /// </summary>
	    public MoveFunctionBase()
	    {
		    AxisValues = new Dictionary<string, FunctionParameter<double>>();
		    m_ComputedAxisValues = null;
		    InversingFactor = -1;
		    m_ComputedAxisValuesList = new List<IDictionary<string, FunctionParameter<double>>>();
	    }

		#endregion	    
	    
		#region Public Properties

		public int InversingFactor { get; set; }

		/// <summary>
		/// Keyed by axis word; CreateComputedAxisValues adds default entries to it, so it holds
		/// more keys after the first call than the block gave.
		/// </summary>
		public IDictionary<string, FunctionParameter<double>> AxisValues { get; set; }

		#endregion

		#region Public Methods

		public void CreateComputedAxisValues(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
			// Under cylindric interpolation nothing is computed and no snapshot is recorded.
			if (_InterpretationData.InterpolCylindric)
			{
				return;
			}
			// Built once; later calls reuse this dictionary and skip the first pass over the
			// block's own words.
			if (m_ComputedAxisValues == null)
			{
				m_ComputedAxisValues = new Dictionary<string, FunctionParameter<double>>();
				foreach (KeyValuePair<string, FunctionParameter<double>> function_parameter in AxisValues)
				{
					string parameter = function_parameter.Key;
					if (function_parameter.Value.IsVariable)
					{
						double value = GetFunctionParameterValue(function_parameter.Value, _InterpretationData, _Result);
						// An infinite or NaN value records an error and stops, leaving the
						// dictionary non-null and only partly filled, so later calls will not
						// rebuild it; no snapshot is added.
						if (double.IsInfinity(value) || double.IsNaN(value))
						{
							_Result.Exceptions.Add(new InterpreterCalculNotValid(ErrorsMessages.GetErrorMessage(15779), Block, null));
							return;
						}
						FunctionParameter<double> functionParameter = new FunctionParameter<double>(parameter, value, function_parameter.Value.Mask);
						m_ComputedAxisValues.Add(parameter, functionParameter);
						// On a secondary channel, one particular axis word also raises a warning.
						if (_InterpretationData.InterpretationDataChannels[_InterpretationData.ChannelNumber].ChannelSettings.ChannelType ==
						    EnumChannelType.Secondary)
						{
							if (parameter.UpperCaseEquals(ErrorsMessages.GetErrorMessage(2873)))
							{
								InterpreterException warning = new InterpreterWarning(ErrorsMessages.GetErrorMessage(26785), null);
								warning.Block = Block;
								_Result.Warnings.Add(warning);
							}
						}
					}
					else if (!_InterpretationData.InterpretationDataChannels[_InterpretationData.ChannelNumber].UsableAxes
					                              .Any(ax => ax.Value.Item2.AxisValue.UpperCaseEquals(parameter) ||
					                                         ax.Value.Item2.SecondaryAxisValue.UpperCaseEquals(parameter)))
					{
						// A non-variable word that matches neither the primary nor the secondary
						// name of any usable axis is reported, and this warning goes into
						// Exceptions rather than Warnings; such words are not copied into the
						// computed dictionary here.
						InterpreterException warning = new InterpreterWarning(ErrorsMessages.GetErrorMessage(13324), null);
						warning.Block = Block;
						_Result.Exceptions.Add(warning);
					}
				}
			}
			// Each usable axis is handled by its primary name and then, if it has one, by its
			// secondary name, in the same way.
			foreach (KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> axis in _InterpretationData.InterpretationDataChannels[_InterpretationData.ChannelNumber].UsableAxes)
			{
				string parameter = axis.Value.Item2.AxisValue;
				if (!AxisValues.ContainsKey(parameter))
				{
					// After this, AxisValues has an entry for every usable axis, but the computed
					// dictionary gets no entry for an axis the block omitted.
					FunctionParameter<double> function_parameter = new FunctionParameter<double>(parameter);
					function_parameter.IsDefault = true;
					AxisValues.Add(parameter, function_parameter);
				}
				else
				{
					FunctionParameter<double> function_parameter = AxisValues[parameter];
					if (function_parameter.IsConstant)
					{
						double value = GetFunctionParameterValue(function_parameter, _InterpretationData, _Result);
						if (double.IsInfinity(value) || double.IsNaN(value))
						{
							_Result.Exceptions.Add(new InterpreterCalculNotValid(ErrorsMessages.GetErrorMessage(15779), Block, null));
							return;
						}
						// The indexer adds the key or replaces the value left by an earlier call.
						m_ComputedAxisValues[parameter] = new FunctionParameter<double>(parameter, value, function_parameter.Mask);
					}
					else if (function_parameter.IsVariable)
					{
						// Variable words are evaluated again on every call with the current
						// interpretation data, replacing what the first build stored.
						m_ComputedAxisValues[parameter] = new FunctionParameter<double>(parameter,
						                                                                GetFunctionParameterValue(function_parameter,
						                                                                                          _InterpretationData,
						                                                                                          _Result),
						                                                                function_parameter.Mask);
					}
				}
				string axisValue = axis.Value.Item2.SecondaryAxisValue;
				// A null or empty secondary name means the axis has only its primary name.
				if (!string.IsNullOrEmpty(axisValue))
				{
					if (!AxisValues.ContainsKey(axisValue))
					{
						FunctionParameter<double> functionParameter = new FunctionParameter<double>(axisValue);
						functionParameter.IsDefault = true;
						AxisValues.Add(axisValue, functionParameter);
					}
					else
					{
						FunctionParameter<double> value = AxisValues[axisValue];
						if (value.IsConstant)
						{
							double result = GetFunctionParameterValue(value, _InterpretationData, _Result);
							if (double.IsInfinity(result) || double.IsNaN(result))
							{
								_Result.Exceptions.Add(new InterpreterCalculNotValid(ErrorsMessages.GetErrorMessage(15779), Block, null));
								return;
							}
							m_ComputedAxisValues[axisValue] = new FunctionParameter<double>(axisValue, result, value.Mask);
						}
						else if (value.IsVariable)
						{
							m_ComputedAxisValues[axisValue] = new FunctionParameter<double>(axisValue,
							                                                                GetFunctionParameterValue(value, _InterpretationData,
							                                                                                          _Result),
							                                                                value.Mask);
						}
					}
				}
			}
			// The new dictionary copies the keys, so later additions or replacements do not reach
			// the snapshot, but the FunctionParameter objects are shared, so an in-place Value
			// change, as done by ComputeCAxisCylindricInterpolation, also appears in it.
			m_ComputedAxisValuesList.Add(new Dictionary<string, FunctionParameter<double>>(m_ComputedAxisValues));
		}

		public virtual void ComputeCAxisCylindricInterpolation(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
			KeyValuePair<int, InterpretationDataChannel> interpretationDataChannel =
				_InterpretationData.InterpretationDataChannels.FirstOrDefault(c => c.Key == _InterpretationData.ChannelNumber);
			InterpretationDataChannel dataChannel = interpretationDataChannel.Value;
			foreach (SpindleRegister spindle in _InterpretationData.SpindleRegisters.Values)
			{
				// Spindles with no communication axis on this channel are skipped.
				if (dataChannel.GetSpindleCommunicationAxis(spindle.Register.Number) == null)
				{
					continue;
				}
				double spindleValue = spindle.SpindleValue;
				var axis = dataChannel.GetSpindleCommunicationAxis(spindle.Register.Number);
				if (axis != null)
				{
					// Only spindles in Rotating or RotatingSynchro mode affect the axis values.
					if ((spindle.SpindleMode != EnumSpindleMode.Rotating) && (spindle.SpindleMode != EnumSpindleMode.RotatingSynchro))
					{
						continue;
					}
					// A spindle value within SMALL_VALUE of zero leaves the axis value unchanged.
					if (Math.Abs(spindleValue) > Maths.SMALL_VALUE)
					{
						if (m_ComputedAxisValues.ContainsKey(axis.Item2.AxisValue))
						{
							double ff = m_ComputedAxisValues[axis.Item2.AxisValue].Value;
							// The value is rescaled in place by spindle value × SMALL_VALUE /
							// LARGE_VALUE; when both the primary and secondary names are present,
							// only the primary one is changed.
							ff = spindleValue * ff * Maths.SMALL_VALUE / Maths.LARGE_VALUE;
							m_ComputedAxisValues[axis.Item2.AxisValue].Value = ff;
						}
						else if (m_ComputedAxisValues.ContainsKey(axis.Item2.SecondaryAxisValue))
						{
							double ff = m_ComputedAxisValues[axis.Item2.SecondaryAxisValue].Value;
							ff = spindleValue * ff * Maths.SMALL_VALUE / Maths.LARGE_VALUE;
							m_ComputedAxisValues[axis.Item2.SecondaryAxisValue].Value = ff;
						}
					}
				}
			}
		}

	    #endregion
	    
		#region Private fields

		/// <summary>
		/// Evaluated values keyed by axis name; null until CreateComputedAxisValues first builds
		/// it.
		/// </summary>
		protected IDictionary<string, FunctionParameter<double>> m_ComputedAxisValues;
		/// <summary>
		/// One entry is added by each CreateComputedAxisValues call that finishes without an early
		/// return.
		/// </summary>
		protected List<IDictionary<string, FunctionParameter<double>>> m_ComputedAxisValuesList;
		
		#endregion
    }
}
