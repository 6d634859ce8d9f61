using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Contract for a machine function the interpreter can run. Instances made by CreateInstance
    /// are bound to one code element, so a shared prototype can create a separate copy for each
    /// occurrence in the program.
    /// </summary>
    public interface IInterpretableFunction : Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction
    {
        /// <summary>
        /// Genera a partir de los datos suministrados los datos de salida necesarios para el interprete.
        /// </summary>
        /// <param name="_InterpretationData">Datos de interpretación</param>
        IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData);

        /// <summary>
        /// Crea una nueva instancia de la función
        /// </summary>
        /// <returns>Nuevo objeto generado en base a la función</returns>
        IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement);

        /// <summary>
        /// Se ejecuta después de interpretar la función
        /// </summary>
        /// <param name="_Result">Resultado de la función interpretada</param>
        /// <param name="_Results">Lista de resultados</param>
        void PostInterprete(InterpreterResult _Result, List<InterpreterResult> _Results);

        /// <summary>
        /// Indica si las funciones del mismo tipo pueden ejecutarse en paralelo
        /// </summary>
        bool Parallelizable { get; }

        /// <summary>
        /// Indica si tiene que continuar la interpretación de un interpretador de un canal
        /// </summary>
        /// <returns>True si sigue en la ejecución de la macro y false en caso contrario</returns>
        bool ResumeInterpretation(InterpretationDataChannel _InterpretationData);


    }
}
