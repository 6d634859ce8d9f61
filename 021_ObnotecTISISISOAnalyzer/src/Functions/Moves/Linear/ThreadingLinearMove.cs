using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    [Function(Name = "ISOAnalyzerThreadingLinearMoveName")]
    public partial class ThreadingLinearMove : NormalLinearMove
    {
        public ThreadingLinearMove()
        {
        }

        /// <summary>
        /// Crea una instancia de la función a partir de un bloque de código.
        /// </summary>
        /// <param name="_FunctionCodeElement">Código para crear la función.</param>
        /// <returns>La función inicializada.</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            ThreadingLinearMove oFunction = new ThreadingLinearMove();
            oFunction.Initialize(_FunctionCodeElement);

            return oFunction;
        }

        /// <summary>
        /// Interpreta una función y devuelve el resultado.
        /// </summary>
        /// <param name="_InterpretationData">Datos para la interpretación.</param>
        /// <returns>Resultados de la interpretación de la función.</returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // When the function state is not marked as interpreted, the block is handled exactly
            // as an ordinary linear move by the base class.
            if(!_InterpretationData.Functions.IsFunctionInterpreted)
                return base.Interprete(_InterpretationData);
            // Otherwise no movement is computed; the caller always gets a list with one result
            // that carries only the threading warning.
            InterpreterResult oResult = new InterpreterResult();
            List<InterpreterResult> lstResult = new List<InterpreterResult>();

            oResult.Function = this;
            // The mask is applied from the current verbosity before the warning is added, and the
            // same verbosity is stored on the result below.
            oResult.ApplyMask(_InterpretationData.Verbosity);
            List<InterpreterException> lstExceptions = oResult.Exceptions;
            InterpreterException oException = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Resources.InterpreterMessages.WarningThreadingCode, null);
            // The warning is tied to this instance so the report can point at the threading block.
            oException.SetFunction(this);
            lstExceptions.Add(oException);

            oResult.Verbosity = _InterpretationData.Verbosity;
            lstResult.Add(oResult);

            return lstResult;
        }

        #region IInterpretableFunction Members

        /// <summary>
        /// Indica si en la ejecución de la función existe un chaflán.
        /// </summary>
        /// <returns>True si existe un chaflán.</returns>
        public override bool IsChamferExist()
        {
            // This depends only on the underlying value of ChamferNone, not on this instance or on
            // the interpretation data, so every instance returns the same answer.
            return (ChamferKind.ChamferNone != 0);
        }

        /// <summary>
        /// Procesa los parámetros auxiliares como la velocidad de chaflán y la velocidad de aproximación.
        /// </summary>
        /// <param name="_InterpretationData">Datos de la interpretación para procesar la función.</param>
        /// <param name="_Result">Resultado habiendo procesado la función.</param>
        /// <param name="_DefaultChamferFeed">Velocidad por defecto del chaflán</param>
        public override void ProcessAuxiliaryParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, double _DefaultChamferFeed)
        {
        }

        #endregion
    }
}
