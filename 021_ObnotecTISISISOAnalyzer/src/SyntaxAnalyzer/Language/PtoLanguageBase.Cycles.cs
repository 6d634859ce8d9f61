using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// CLASE Language execution Class base
    /// Base Class for language interpretation
    /// </summary>
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        #region G Cycles Decoding

        /// <summary>
        /// Decodifica los parámetros de una función G965 a partir de los elementos sintácticos del programa.
        /// Chip breaker mapping function
        /// </summary>
        /// <param name="_Function">datos de tipo</param>
        /// <param name="_SyntaxCodeElements">elementos sintácticos que encapsulan cada función vigente en el programa</param>
        /// <param name="_ProgramContext">contexto de programa sobre el que se trabaja</param>
        public void DecodeG965PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException unless the function passed in is a
            // G965_ChipsBreaker.
            G965_ChipsBreaker Func = (G965_ChipsBreaker)_Function;
            foreach (var Selement in _SyntaxCodeElements)
            {
                // Each recognized key has its own flag code, read below from embedded data.
                int FlagCode;
                // The keys are compared exactly, with ==, against resource strings. Any key that
                // matches none of them is skipped, so its value is not set and its element is not
                // flagged.
                if (Selement.Key == StringResources.ReadString(2879))
                    FlagCode = 17748;
                else if (Selement.Key == StringResources.ReadString(2873))
                    FlagCode = 17752;
                else if (Selement.Key == StringResources.ReadString(3165))
                    FlagCode = 17756;
                else if (Selement.Key == StringResources.ReadString(8338))
                    FlagCode = 17760;
                else if (Selement.Key == StringResources.ReadString(9077))
                    FlagCode = 17764;
                else if (Selement.Key == StringResources.ReadString(9080))
                    FlagCode = 17768;
                else if (Selement.Key == StringResources.ReadString(9083))
                    FlagCode = 17772;
                else
                    continue;

                // Only the first code element for the key is read and converted to a double.
                // First() throws if that key's list is empty.
                ParameterSetter.SetParameter(DateRange.AsCycle(Func), Selement.Key, this.GetFunctionParameter<double>(Selement.Key, ParameterValueWrapper.Wrap(Selement.Value.First())));
                // The same first element is flagged, set to true whenever the embedded value for
                // this key's code is nonzero.
                BothHolder63.SetFlag(Selement.Value.First(), EmbeddedDataReader.ReadInt32(FlagCode) != 0);
            }
        }
        #endregion
    }
}
