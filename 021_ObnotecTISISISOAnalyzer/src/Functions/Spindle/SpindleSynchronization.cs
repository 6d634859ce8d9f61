/*
 * Interprets a spindle-synchronization instruction. It finds a master spindle by index, taken from
 * the parsed parameter or from a channel's default spindle, and a slave spindle by the name in
 * SlaveSpindleName, searching the spindles of every channel in the machine structure. When both
 * spindle types match the configured pair, it flags their register entries as slave and master,
 * builds a spindle function with polygoning parameters, adds its action block and advances the
 * shared logical line counter. Problems go as warnings or errors onto the one InterpreterResult it
 * returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using PolygoningParameters = Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.PolygoningParameters;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
	/// <summary>
	/// Modifies spindle synchronization for a spindle in slave channel.
	/// </summary>
	public class SpindleSynchronization : SimpleFunction
	{
		/// <summary>
		/// Name of the slave spindle (spindle to which functions will be applied).
		/// </summary>
		private string mSlaveSpindleName;

	/// <summary>
	/// Index of the master spindle.
	/// </summary>
	private FunctionParameter<int> mMasterSpindle;

		/// <summary>
		/// Initializes new instance of <see cref="SpindleSynchronization"/> class.
		/// </summary>
		public SpindleSynchronization()
		{
			// The parameter starts with a name from the string resources; Interprete checks its
			// IsEmpty to decide between its value and a default spindle.
			this.MasterSpindle = new FunctionParameter<int>(StringResources.ReadString(9003));
		}

		/// <summary>
		/// Name of the slave spindle (spindle to which functions will be applied).
		/// </summary>
		public string SlaveSpindleName { get => mSlaveSpindleName; set => mSlaveSpindleName = value; }

	/// <summary>
	/// Index of the master spindle.
	/// </summary>
	[FunctionParameter(LineOrder = 1, Name = "ISOAnalyzerSpindleSynchronizationMasterSpindleName")]
	public FunctionParameter<int> MasterSpindle
		{
			get
			{
				return this.mMasterSpindle;
			}
			set
			{
				this.mMasterSpindle = value;
			}
		}

		/// <summary>
		/// Interpretes the function
		/// </summary>
		/// <param name="_InterpretationData">Data to interpret the function.</param>
		/// <returns><see cref="InterpreterResult"/> with the number of lines processed.</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			var interpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(Channel => Channel.Key == _InterpretationData.ActiveChannel).Value;
			var interpreterResults = new InterpreterResult();
			interpreterResults.Function = this;
			interpreterResults.StartLine = _InterpretationData.CurrentLine;
			// A given MasterSpindle is evaluated against the interpretation data, and evaluation
			// problems are recorded on interpreterResults; otherwise the default spindle index of
			// a channel chosen by an embedded value is used.
			int synchronizationIndex = !this.MasterSpindle.IsEmpty ? this.GetFunctionParameterValue<int>(this.MasterSpindle, _InterpretationData, interpreterResults) : _InterpretationData.MachineStructure.Channels[EmbeddedDataReader.ReadInt32(116856)].DefaultSpindle.Index;

			// Spindles are matched by Index across all channels and the first match wins, so if
			// two channels hold the same index, the one enumerated first is taken.
			var nSpindle = _InterpretationData.MachineStructure.Channels.SelectMany(Channel => Channel.Value.Spindles).FirstOrDefault(Spindle => Spindle.Value.Index == synchronizationIndex).Value;
			// An unknown master index is not fatal: a warning is recorded, the index falls back to
			// another channel's default spindle and the lookup is repeated.
			if (nSpindle == null)
			{
				List<InterpreterException> warningsCollector = interpreterResults.Warnings;
				var we = new InterpreterException(StringResources.ReadString(17589), null);
				we.LinesDefinition = this.LinesDefinition;
				warningsCollector.Add(we);
				synchronizationIndex = _InterpretationData.MachineStructure.Channels[EmbeddedDataReader.ReadInt32(116860)].DefaultSpindle.Index;
				nSpindle = _InterpretationData.MachineStructure.Channels.SelectMany(Channel => Channel.Value.Spindles).FirstOrDefault(Spindle => Spindle.Value.Index == synchronizationIndex).Value;
			}

			// The slave is matched by dictionary key against SlaveSpindleName, not by index; an
			// unmatched name leaves it null and leads to the error branch below.
			var auxileGenericSpindle = _InterpretationData.MachineStructure.Channels.SelectMany(Channel => Channel.Value.Spindles).FirstOrDefault(Spindle => Spindle.Key == this.SlaveSpindleName).Value;
			if (auxileGenericSpindle != null)
			{
				// Synchronization is emitted only when both spindle types equal the embedded
				// configured values.
				if ((int)nSpindle.SpindleType == EmbeddedDataReader.ReadInt32(116864) && (int)auxileGenericSpindle.SpindleType == EmbeddedDataReader.ReadInt32(116868))
				{
					// Register entries are keyed by spindle, and the flags set here stay in the
					// shared interpretation data for later functions.
					var se1 = _InterpretationData.SpindleRegisters[auxileGenericSpindle];
					var se = _InterpretationData.SpindleRegisters[nSpindle];
					se1.IsSlaveSpindle = (EmbeddedDataReader.ReadInt32(116872) != 0);
					se.IsMasterSpindle = (EmbeddedDataReader.ReadInt32(116876) != 0);
					// Polygoning runs from the master as start spindle to the slave as end
					// spindle, with positions and direction taken from embedded values.
					PolygoningParameters polygoningParameters = new PolygoningParameters();
                    polygoningParameters.StartSpindle = nSpindle;
					polygoningParameters.StartPosition = EmbeddedDataReader.ReadDouble(116880);
                    polygoningParameters.EndSpindle = auxileGenericSpindle;
					polygoningParameters.EndPosition = EmbeddedDataReader.ReadInt32(116888);
					polygoningParameters.Direction = EmbeddedDataReader.ReadInt32(116892);
					PolygoningParameters polygoningParameters1 = polygoningParameters;
					var spindleFunction = new SpindleFunction();
					spindleFunction.Location = EmbeddedDataReader.ReadDouble(116896);
					spindleFunction.Function = this;
					spindleFunction.LogicalLine = _InterpretationData.LogicalLine;
					spindleFunction.Spindle = auxileGenericSpindle;
					spindleFunction.State = (EnumSpindleState)EmbeddedDataReader.ReadInt32(116904);
					spindleFunction.Polygoning = polygoningParameters1;
					// The action uses the slave's register, tying the emitted block to the slave
					// spindle.
					spindleFunction.Register = se1.Register;
					var mSpindleFunction = spindleFunction;
					var defaultActionBlock = mSpindleFunction.ToActionBlock();
					var defaultIncrement = _InterpretationData.LogicalLine;
					// LogicalLine is read into spindleFunction before this increment, so the
					// action keeps the value it had before the increment.
					_InterpretationData.LogicalLine = (defaultIncrement + EmbeddedDataReader.ReadInt32(116908));
					interpreterResults.ActionBlocks.Add(defaultActionBlock);
				}
				else if ((int)nSpindle.SpindleType == EmbeddedDataReader.ReadInt32(116912) || (int)auxileGenericSpindle.SpindleType == EmbeddedDataReader.ReadInt32(116916))
				{
					// Reached when either spindle type matches the second configured pair; if
					// neither condition holds, nothing is emitted and no message is recorded.
					List<InterpreterException> exceptionsCollector = interpreterResults.Errors;
					var re1 = new InterpreterException(StringResources.ReadString(17682), null);
					re1.LinesDefinition = this.LinesDefinition;
					exceptionsCollector.Add(re1);
				}
			}
			else
			{
				// A missing slave spindle is an error, whereas an unknown master index only gave a
				// warning.
				List<InterpreterException> re = interpreterResults.Errors;
				var ge = new InterpreterException(StringResources.ReadString(17589), null);
				ge.LinesDefinition = this.LinesDefinition;
				re.Add(ge);
			}
			interpreterResults.EndLine = _InterpretationData.CurrentLine;
			// The result is a list holding the single InterpreterResult built above.
			var newInterpreterResults = new List<InterpreterResult>();
			newInterpreterResults.Add(interpreterResults);
			return newInterpreterResults;
		}

		/// <summary>
		/// Implementation of <see cref="FunctionOrVariable.CreateInstance(CodeElement)"/>.
		/// </summary>
		/// <param name="_FunctionCodeElement">Code element representing the expression.</param>
		/// <returns>New instance representing the code element.</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			var result = new SpindleSynchronization();
			// Interpret parses the code element into the new instance before it is returned.
			result.Interpret(_FunctionCodeElement);
			return result;
		}
	}
}
