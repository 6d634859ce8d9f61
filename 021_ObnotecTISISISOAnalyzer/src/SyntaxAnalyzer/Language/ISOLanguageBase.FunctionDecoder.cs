using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    //////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Clase base para los diferentes lenguajes del Analizador de ISOS  
    /// </summary>
    //////////////////////////////////////////////////////////////////////////////
    public abstract partial class ISOLanguageBase : ILanguage
    {
        //////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Define la forma de decodificación de cada función
        /// </summary>
        /// <param name="_Function">Función a decodificar</param>
        /// <param name="_SyntaxCodeElements">Elementos sintácticos que construyen la función</param>
        /// <param name="_ProgramContext">Contexto del programa</param>
        //////////////////////////////////////////////////////////////////////////////
        public delegate void FunctionDecoder(IInterpretableFunction _Function, 
                                             IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
                                             ProgramContext _ProgramContext);
    }
}
