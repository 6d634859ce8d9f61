/*
 * Two interpretable functions that do no machine work and only report a diagnostic. Each
 * Interprete call returns a list with one InterpreterResult that holds a single
 * InterpreterException, whose message is read from string resources. The before and after
 * snapshots are both cloned from the same unmodified interpretation data. CreateInstance makes a
 * fresh object bound to the given code element, so each occurrence in the code gets its own
 * instance. The channel variant passes the current channel type into the message; the other
 * variant passes no parameters.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.NotActivated
{
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using System.Collections.Generic;

	public class NotActivatedInChannelFunction : SimpleFunction
	{
		public NotActivatedInChannelFunction()
		{
		}

		public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			// A new object is built instead of reusing this one, so each code element keeps its
			// own FunctionCodeElement.
			var functionInstance = new NotActivatedInChannelFunction();
			functionInstance.SetFunctionCodeElement(_FunctionCodeElement);
			return functionInstance;
		}

		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			var result = new InterpreterResult();
			result.SetFunctionInstance(this);
			// Nothing changes the data between this clone and the one taken after the error is
			// added, so both snapshots match.
			result.SetInterpretationData(_InterpretationData.Clone());
			var parameters = new List<object>();
			// The message's only argument is the current channel type, so the report can name the
			// channel where the function is not active.
			parameters.Add(_InterpretationData.CurrentChannelType);

			result.Exception.Add(new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException(Singletons.StringResources.ReadString(25619), parameters.ToArray()) { CodeElement = this.FunctionCodeElement });
			result.SetInterpretationDataAfter(_InterpretationData.Clone());
			var toReturn = new List<InterpreterResult>();
			toReturn.Add(result);
			return toReturn;
		}
	}

	/// <summary>
	/// Definición de la clase que gestiona el uso de las funciones no activadas en ningún canal.
	/// </summary>
	public class NotActivatedFunction : SimpleFunction
	{
		/// <summary>
		/// Constructor de la clase.
		/// </summary>
		public NotActivatedFunction() { }

		/// <summary>
		/// Interpretación de la función
		/// </summary>
		/// <param name="_InterpretationData">Información de la interpretación</param>
		/// <returns>Enumeración con los resultados de la interpretación</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			var result = new InterpreterResult();
			result.SetFunctionInstance(this);
			result.SetInterpretationData(_InterpretationData.Clone());
			// The message takes no arguments, because this variant is not tied to any channel.
			result.Exception.Add(new Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException(Singletons.StringResources.ReadString(25740), null) { CodeElement = this.FunctionCodeElement });
			result.SetInterpretationDataAfter(_InterpretationData.Clone());
			var toReturn = new List<InterpreterResult>();
			toReturn.Add(result);
			return toReturn;
		}

		public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			var functionInstance = new NotActivatedFunction();
			functionInstance.SetFunctionCodeElement(_FunctionCodeElement);
			return functionInstance;
		}
	}
}
