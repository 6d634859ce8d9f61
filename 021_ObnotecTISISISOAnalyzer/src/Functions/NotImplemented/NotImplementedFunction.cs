using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.NotImplemented
{
	/// <summary>
	/// Non implemented G code function
	/// </summary>
    public partial class NotImplementedFunction : SimpleFunction
    {
		/// <summary>
		/// Constructor
		/// </summary>
        public NotImplementedFunction()
        {
        }

		/// <summary>
		/// The interpretation of the command reports a not recognized exception
		/// </summary>
		/// <param name="_InterpretationData"></param>
		/// <returns></returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Builds a single result for this command, seeded from this function and from the
            // current interpretation state.
            InterpreterResult _InterpreterResult = new InterpreterResult();
            _InterpreterResult.SetParameters(this);
            _InterpreterResult.CopyFromParameters(_InterpretationData);
            
            // The command is never executed here; it only adds a "not recognized" error, named
            // after this function, to the result's exception list.
            List<InterpreterException> _Exceptions = _InterpreterResult.GetExceptions();
            InterpreterException _Exception = new InterpreterException(Obnotec.ISIS.ISOAnalyzer.References.Resources.ISOAnalyzerInterpreterFunction_Interprete_NotRecognized, null);
            _Exception.Name = this.GetName();
            _Exceptions.Add(_Exception);

            // State is still written back, so interpretation continues past the unrecognized
            // command with the data it had.
            _InterpreterResult.UpdateParameters(_InterpretationData);

            List<InterpreterResult> _InterpreterResults = new List<InterpreterResult>();
            _InterpreterResults.Add(_InterpreterResult);
            return _InterpreterResults;
        }

		/// <summary>
		/// Create an instance of this function
		/// </summary>
		/// <param name="_FunctionCodeElement">Code element that originates this function</param>
		/// <returns>The interpretable instance</returns>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own instance, so the code element set here is never
            // shared between commands.
            NotImplementedFunction _Function = new NotImplementedFunction();
            _Function.SetCodeElement(_FunctionCodeElement);
            return (_Function);
        }
    }
}
