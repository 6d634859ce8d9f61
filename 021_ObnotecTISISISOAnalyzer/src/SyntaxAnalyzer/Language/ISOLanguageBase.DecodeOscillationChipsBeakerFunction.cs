using System;
using System.Collections.Generic;
using System.Linq;
using System.Dynamic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using ExpressionInterpreter;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region Rotura de virutas por oscilación

        /// <summary>
        /// Decodifica la función de rotura de virutas por oscilación
        /// y almacena sus parámetros en el objeto que la contiene. Los
        /// parámetros que no se indican toman su valor por defecto.
        /// </summary>
        /// <param name="_Function">Referencia a la función que va a decodificar.</param>
        /// <param name="_SyntaxCodeElements">Diccionario de secuencias de codigo</param>
        /// <param name="_ProgramContext">Contexto del programa en ejecución.</param>
        public void DecodeOscillationChipsBeakerFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the function passed in is not an
            // OscillationChipsBreaker.
            OscillationChipsBreaker loOCBF = (OscillationChipsBreaker)_Function;

            // Keys are matched exactly and case-sensitively. Any other key is skipped and its
            // elements stay unchecked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> loItem in _SyntaxCodeElements)
            {
                if (loItem.Key == "PLIM1") //PLIM1
                {
                    // Only the first element of each list is read and marked as checked, so
                    // repeated occurrences stay unchecked. First() throws on an empty list. PLIM1
                    // and PLIM3 are read as int, while PLIM2 and REFPL are read as double.
                    loOCBF.PLIM1 = GetFunctionParameter<int>(loItem.Value, loItem.Value.First());
                    loItem.Value.First().Checked = true;
                }
                else if (loItem.Key == "PLIM2") //PLIM2
                {
                    loOCBF.PLIM2 = GetFunctionParameter<double>(loItem.Value, loItem.Value.First());
                    loItem.Value.First().Checked = true;
                }
                else if (loItem.Key == "REFPL") //REFPL
                {
                    loOCBF.REFPL = GetFunctionParameter<double>(loItem.Value, loItem.Value.First());
                    loItem.Value.First().Checked = true;
                }
                else if (loItem.Key == "PLIM3") //PLIM3
                {
                    loOCBF.PLIM3 = GetFunctionParameter<int>(loItem.Value, loItem.Value.First());
                    loItem.Value.First().Checked = true;
                }
            }

            // These checks run after the loop, so only parameters missing from the code, or read
            // as null, reach this branch.
            if (loOCBF.PLIM1 == null)
            {
                loOCBF.PLIM1 = GetDefaultFunctionParameter<int>("PLIM1");
            }

            if (loOCBF.PLIM2 == null)
            {
                loOCBF.PLIM2 = GetDefaultFunctionParameter<double>("PLIM2");
            }

            if (loOCBF.REFPL == null)
            {
                loOCBF.REFPL = GetDefaultFunctionParameter<double>("REFPL");
            }

            if (loOCBF.PLIM3 == null)
            {
                loOCBF.PLIM3 = GetDefaultFunctionParameter<int>("PLIM3");
            }
        }
        #endregion
    }
}
