/*
 * Checks a counter-clockwise spindle speed command against the spindle selection of the current
 * channel, then hands the command to the base class. Interprete looks up the current channel and
 * activates it. Without an explicit spindle number, the command's SpindleIndex must equal the
 * channel's selected spindle. With one, the number must equal SpindleIndex and a speed must be
 * given. A failed check returns one result with one error, both states set to the current state,
 * and the base interpretation is skipped. CreateInstance produces fresh instances bound to a code
 * element.
 */
using System.Collections.Generic;
using System.Linq;

using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
	/// <summary>
	/// Función que define la velocidad (velocidad de corte) en el sentido contrario a las agujas del reloj especializado para el torno.
	/// </summary>
	public partial class SetSpindleRotationSpeedCounterClockWiseMachineAsia : SetSpindleRotationSpeedCounterClockWise
	{
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public SetSpindleRotationSpeedCounterClockWiseMachineAsia()
 : base()
		{
            // The parameter is created here with its name from string resources; whether it ends
            // up defined decides which branch Interprete takes.
            this.SpindleNumber = new FunctionParameter<int>(StringResources.ReadString(9614));

        }

        #region Propiedades

        /// <summary>
        /// Parámetro que indica el n&uacute;mero de husillo de la máquina o el que se puede configurar la máquina, al que se le aplicará esta velocidad
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumberDescription", UnitType = EnumUnitType.None, Name = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumber")]
		public FunctionParameter<int> SpindleNumber { get; set; }
		#endregion Propiedades

		#region Métodos

		/// <summary>
		/// Interpreta las funciones.
		/// </summary>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
		    // Picks the channel entry whose key equals the current channel and keeps only its
		    // value.
		    InterpretationDataChannel channelData = _InterpretationData.Channels.FirstOrDefault(channel => channel.Key == _InterpretationData.CurrentChannel).Value;
		    List<InterpreterResult> results = new List<InterpreterResult>();
		    // Activation happens before any check, so the channel is activated even when an error
		    // result is returned.
		    channelData.Activate();

		    if (!this.SpindleNumber.IsDefined)
		    {
		        // With no explicit number, the command targets SpindleIndex, and that spindle must
		        // already be the selected one.
		        if (this.SpindleIndex != channelData.SelectedSpindle)
		        {
		            InterpreterResult result = new InterpreterResult();
		            results.Add(result);
		            result.Function = this;
		            result.InitialState = _InterpretationData.CurrentState;
		            // The error arguments are the selected spindle and a value derived from
		            // SpindleIndex through two embedded integers, a multiplier and an offset.
		            List<object> parameters = new List<object>
		            {
		                channelData.SelectedSpindle,
		                this.SpindleIndex * EmbeddedDataReader.ReadInt32(116716) + EmbeddedDataReader.ReadInt32(116720)
		            };
		            result.Errors.Add(new InterpreterException(StringResources.ReadString(24766), parameters.ToArray()) { CodeElement = this.CodeElement });
		            result.FinalState = _InterpretationData.CurrentState;
		            return results;
		        }
		    }
		    else
		    {
		        // An explicit spindle number must agree with SpindleIndex before anything else is
		        // checked.
		        if (this.SpindleNumber.Value != this.SpindleIndex)
		        {
		            InterpreterResult result = new InterpreterResult();
		            results.Add(result);
		            result.Function = this;
		            result.InitialState = _InterpretationData.CurrentState;
		            List<object> parameters = new List<object>
		            {
		                this.SpindleNumber.Value,
		                this.SpindleIndex * EmbeddedDataReader.ReadInt32(116724) + EmbeddedDataReader.ReadInt32(116728)
		            };
		            result.Errors.Add(new InterpreterException(StringResources.ReadString(24867), parameters.ToArray()) { CodeElement = this.CodeElement });
		            result.FinalState = _InterpretationData.CurrentState;
		            return results;
		        }

		        // A speed is required whenever a spindle number is given.
		        if (!this.Speed.IsDefined)
		        {
		            InterpreterResult result = new InterpreterResult();
		            results.Add(result);
		            result.Function = this;
		            result.InitialState = _InterpretationData.CurrentState;
		            List<object> parameters = new List<object>
		            {
		                this.SpindleNumber.Value,
		                this.SpindleIndex * EmbeddedDataReader.ReadInt32(116732) + EmbeddedDataReader.ReadInt32(116736)
		            };
		            result.Errors.Add(new InterpreterException(StringResources.ReadString(24972), parameters.ToArray()) { CodeElement = this.CodeElement });
		            result.FinalState = _InterpretationData.CurrentState;
		            return results;
		        }

		        // The selection changes only after every check passes, so a rejected command
		        // leaves it as it was; the implicit branch never changes it.
		        channelData.SelectedSpindle = this.SpindleNumber.Value;
		    }

		    // The base results replace the local list, so the empty list built above is discarded
		    // on this path.
		    results = base.Interprete(_InterpretationData).ToList();
		    return results;
        }

		/// <summary>
		/// Creador de instancias de esta clase.
		/// </summary>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
			var function = new SetSpindleRotationSpeedCounterClockWiseMachineAsia();
			// Binding the code element lets the errors raised in Interprete point at the source
			// element.
			function.SetCodeElement(_FunctionCodeElement);

			return function;
		}
		#endregion Métodos
	}
}
