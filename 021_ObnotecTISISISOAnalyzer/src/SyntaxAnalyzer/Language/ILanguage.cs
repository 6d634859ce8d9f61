using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// A dialect of the ISO language: it turns parsed blocks into interpretable functions and holds
    /// that dialect's function tables.
    /// </summary>
    public interface ILanguage
    {
        /// <summary>
        /// Consulta el tipo de función que ejecuta la máquina.
        /// </summary>
        /// <param name="_BlockElement">Elemento de código</param>
        /// <param name="_ProgramContext">Contexto del programa</param>
        IEnumerable<IInterpretableFunction> GetFunctions(Tuple<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block, List<SyntaxAnalyserCodeElement>> _BlockElement, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext);

        /// <summary>
        /// Busca si en el bloque que se le pasa hay algún código G
        /// </summary>
        /// <param name="_BlockElement">Elemento a buscar código G</param>
        /// <param name="_ProgramContext">Contexto del programa</param>
        List<IInterpretableFunction> ExistingGFunction(Tuple<Obnotec.ISIS.ISOAnalyzer.Data.Tokens.Block, List<SyntaxAnalyserCodeElement>> _BlockElement, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext);

        /// <summary>
        /// Lista de errores de sintáxis que se han encontrado en el programa analizado.
        /// </summary>
        IList<SyntaxException> SyntaxErrors { get; set; }

        /// <summary>
        /// Inicializa las variables que se le pasan como argumentos en on Unidad en función de la máquina utilizada.
        /// </summary>
        /// <param name="_Variables">Variables del programa los valores de los cuales hay que pasar a la unidad indicada</param>
        /// <param name="_Unit">Unidad a la que deben convertirse las variables</param>
        void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit);

        /// <summary>
        /// Inicializa la máquina con la definición de la máquina de la que se le pasa la referencia. 
        /// </summary>
        /// <param name="_MachineDefinition">Definición de la máquina seleccionada</param>
        void InitializeMachineDefinition(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.MachineDefinition _MachineDefinition);

        /// <summary>
        /// Devuelvo la lista de funciones principales
        /// </summary>
        IDictionary<int, IDictionary<string,IDictionary<string,IInterpretableFunction>>> GetMainFunctions();

        /// <summary>
        /// Devuelvo la lista de funciones auxiliares.
        /// </summary>
        IDictionary<int, IDictionary<string, IDictionary<string, IInterpretableFunction>>> GetAuxFunctions();
    }
}
