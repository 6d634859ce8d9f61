/*
 * Copies the parameters of a G976 cycle from parsed syntax elements onto the function object. The
 * function is cast to G976_InternalHelicoidalMillingCycle, and each dictionary entry whose key
 * matches one of eight resource strings is handled. For a matching key, the first syntax element
 * is converted to int or double and set as the parameter of that name on the cycle view of the
 * function. A flag taken from embedded data is then set on that same element.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        #region Public functions

        #region G976

        /// <summary>
        /// Returns nothing; all results are written through ParameterSetter into the function and
        /// through BothHolder63 onto the syntax elements.
        /// </summary>
        public void DecodeG976PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Throws InvalidCastException if the function passed in is any other type.
            var function = (G976_InternalHelicoidalMillingCycle)_Function;

            // Entries are handled in the dictionary's enumeration order, and keys that match none
            // of the branches are skipped without error.
            foreach (var syntaxcodeelement in _SyntaxCodeElements)
            {
                // Keys are compared with ordinal string equality, so case or whitespace
                // differences make a key miss. The else-if chain runs at most one branch per
                // entry.
                if (syntaxcodeelement.Key == StringResources.ReadString(4855))
                {
                    // First() throws InvalidOperationException on an empty list, and any later
                    // elements in the list are ignored. The key is passed on so
                    // GetFunctionParameter knows which parameter it is reading.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), GetFunctionParameter<int>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    // The flag is true only when the embedded integer for this key is nonzero.
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18352) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9089), GetFunctionParameter<int>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18356) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(8338))
                {
                    // Three keys are read as int and the other five as double, so changing a type
                    // here changes how that value is parsed.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8338), GetFunctionParameter<double>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18360) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9098), GetFunctionParameter<int>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18364) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), GetFunctionParameter<double>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18368) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8335), GetFunctionParameter<double>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18372) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2879), GetFunctionParameter<double>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18376) != 0);
                }
                else if (syntaxcodeelement.Key == StringResources.ReadString(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(3165), GetFunctionParameter<double>(syntaxcodeelement.Key, ParameterValueWrapper.Wrap(syntaxcodeelement.Value.First())));
                    BothHolder63.SetFlag(syntaxcodeelement.Value.First(), EmbeddedDataReader.ReadInt32(18380) != 0);
                }
            }
        }
        #endregion

        #endregion
    }
}
