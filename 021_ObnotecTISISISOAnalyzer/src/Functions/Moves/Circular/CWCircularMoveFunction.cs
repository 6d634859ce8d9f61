namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular
{
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
#if DEBUG
#endif

    /// <summary>
    /// Función abstracta que representa la funcionalidad general de los movimientos circulares.
    /// </summary>
    public abstract partial class CircularMoveFunction : MoveFunction
    {
    }


    /// <summary>
    /// Función que realiza el movimiento circular de herramienta en sentido horario.
    /// </summary>
    [Function(HelpIdent = "G002", Name = "ISOAnalyzerCWCircularMoveFunctionName")]
    public partial class CWCircularMoveFunction : CircularMoveFunction
    {
        /// <summary>
        /// Constructor de la función
        /// </summary>
        public CWCircularMoveFunction()
        {
        }

        #region Override IInterpretableFunction Methods
        /// <summary>
        /// Crea una instancia de la función
        /// </summary>
        /// <param name="_FunctionCodeElement">Elemento que contiene información de la función dentro del programa</param>
        /// <returns>Instancia de la función</returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            CWCircularMoveFunction _Function = new CWCircularMoveFunction();
            _Function.SetFunctionCodeElement(_FunctionCodeElement);

            return _Function;
        }
        #endregion Override IInterpretableFunction Methods
    }


}
