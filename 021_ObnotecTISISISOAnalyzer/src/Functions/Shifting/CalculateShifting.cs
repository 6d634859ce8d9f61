/*
 * Computes a shift for one machine axis, stores it as an external numeric variable and adds the
 * G56 origin-shift action blocks to the interpretation result. Interprete finds the target axis in
 * a channel chosen by embedded data and reads that axis's register from the channel that owns it.
 * It then builds the shift from three shifting variables, the register offset and the register
 * value, each multiplied by InversingFactor. Every path returns a list holding one result with its
 * start and end channel axis registers set.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
	using Interpreter.Data;
	using Interpreter.Data.Results;
	using System.Collections.Generic;
	using System.Linq;
	using Singletons;

	/// <summary>
	/// Izračunava pomeraj ciljne ose i generiše G56 akcije.
	/// </summary>
	[Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(HelpIdent = "G915")]
	public class CalculateShifting : SimpleFunction
	{
		/// <summary>
		/// Multiplies every term of the shift sum, so its sign decides the sign of the stored
		/// variable.
		/// </summary>
		private int inversingFactor;

		public CalculateShifting()
		{
			// Each instance, including those made by CreateInstance, reads its factor again from
			// embedded data, so a factor set through the property is not copied to new instances.
			this.InversingFactor = EmbeddedDataReader.ReadInt32(117252);
		}

		/// <summary>
		/// Inverzni faktor za pomeraj.
		/// </summary>
		public int InversingFactor
		{
			get
			{
				return this.inversingFactor;
			}

			set
			{
				this.inversingFactor = value;
			}
		}

		/// <summary>
		/// Interpretira funkciju.
		/// </summary>
		/// <param name="_InterpretationData">Podaci sa rezultatima.</param>
		/// <returns>Vraća niz rezultata interpretacije.</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			var interpretationDataChannel = _InterpretationData.Channels[_InterpretationData.CurrentChannel];
			var results = new List<InterpreterResult>();
			var result = new InterpreterResult(this);
			// The start registers are captured before the G56 conversion runs.
			result.ChannelAxisRegisters = _InterpretationData.CurrentChannelData.ChannelAxisRegisters;
			// The axes come from a fixed channel, not the current one. If no axis matches,
			// FirstOrDefault yields a null Value and the result has no action blocks.
			var channelAxes = _InterpretationData.Machine.MachineStructure.GetChannel(EmbeddedDataReader.ReadInt32(117176)).Axes;
			var targetAxis = channelAxes.FirstOrDefault(pair => pair.Value.ChannelAxisIndex == EmbeddedDataReader.ReadInt32(274068)).Value;
			if (targetAxis != null)
			{
				var directionAxis = interpretationDataChannel.AxisDirections.FirstOrDefault(pair => (int)pair.Key == EmbeddedDataReader.ReadInt32(274072)).Value;
				// When the direction entry already maps to the target axis, no variable is written
				// and no G56 blocks are added.
				if (directionAxis != null && directionAxis.Item2 == targetAxis)
				{
					result.EndChannelAxisRegisters = _InterpretationData.CurrentChannelData.ChannelAxisRegisters;
					results.Add(result);
					return results;
				}

				// The register is looked up in the axis's own channel, which may differ from the
				// current channel.
				var axisRegister = _InterpretationData.Channels[targetAxis.Channel].ChannelAxisRegisters.FirstOrDefault(pair => pair.Key == targetAxis).Value;
				if (axisRegister != null)
				{
					double axisOffset = axisRegister.Offset.Value;
					// Example with factor 1: variables 100, 5 and 2, offset 10, position 40 give
					// 100 - 10 - 5 - 2 + 40 = 123. Every term is multiplied by the factor.
					double shifting = _InterpretationData.GetShiftingVariableValue(EmbeddedDataReader.ReadInt32(117180), EmbeddedDataReader.ReadDouble(117184), EmbeddedDataReader.ReadInt32(117192) != 0, EmbeddedDataReader.ReadInt32(117196) != 0) * this.InversingFactor
						- axisOffset * this.InversingFactor
						- _InterpretationData.GetShiftingVariableValue(EmbeddedDataReader.ReadInt32(117200), EmbeddedDataReader.ReadDouble(117204), EmbeddedDataReader.ReadInt32(117212) != 0, EmbeddedDataReader.ReadInt32(117216) != 0) * this.InversingFactor
						- _InterpretationData.GetShiftingVariableValue(EmbeddedDataReader.ReadInt32(117220), EmbeddedDataReader.ReadDouble(117224), EmbeddedDataReader.ReadInt32(117232) != 0, EmbeddedDataReader.ReadInt32(117236) != 0) * this.InversingFactor
						+ axisRegister.GetValue() * this.InversingFactor;
					// The shift is stored as computed, so with factor
					// -1 the stored value is the sign-flipped sum.
					_InterpretationData.SetVariableExternNumericValue(new VariableValue(EmbeddedDataReader.ReadInt32(117240), EmbeddedDataReader.ReadInt32(117244), shifting), EmbeddedDataReader.ReadInt32(117248) != 0);

					var originShiftingG56 = new OriginShiftingG56();
					// The G56 function is given this function's code element, so its action blocks
					// are tied to the same source element.
					originShiftingG56._LineFunctionCodeElement = this._FunctionCodeElement;
					foreach (var actionBlock in originShiftingG56.ToActionBlocks(_InterpretationData).SelectMany(blockResult => blockResult.ActionBlocks))
					{
						result.ActionBlocks.Add(actionBlock);
					}
				}
			}

			// This line is reached when the axis or register is missing and after a completed
			// computation.
			result.EndChannelAxisRegisters = _InterpretationData.CurrentChannelData.ChannelAxisRegisters;
			results.Add(result);
			return results;
		}

		/// <summary>
		/// Creates instance of interpretable function.
		/// </summary>
		/// <param name="_FunctionCodeElement">Interpretable function's code element.</param>
		/// <returns>Interpretable function.</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			// A fresh instance keeps no state from the prototype except the embedded factor its
			// constructor reads again.
			var function = new CalculateShifting();
			function.InitializeFromCodeElement(_FunctionCodeElement);
			return function;
		}
	}
}
