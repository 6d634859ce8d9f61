/*
 * Fills the parameters of a G964_TrochoidalTurning function from syntax-analyzer elements grouped
 * by key. DecodeG964PTOFunction walks the dictionary once and compares each key with a fixed set
 * of strings from StringResources. For a matching key it turns the first element of that key's
 * list into a typed value through GetFunctionParameter. It stores that value through
 * ParameterSetter on the object returned by DateRange.AsCycle, under the same resource string, and
 * then marks the element through BothHolder63.SetFlag with a boolean read from EmbeddedDataReader.
 * Keys that match none of the strings are skipped, and for a matching key the parameter is always
 * set before the element is flagged.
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
    /// <summary>
    /// Class which contains all the PTO language specifications.
    /// </summary>
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        /// <summary>
        /// Decodes the G964 PTO function.
        /// </summary>
        /// <param name="_Function">The function.</param>
        /// <param name="_SyntaxCodeElements">The syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public void DecodeG964PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // A direct cast, so a function of any other runtime type throws InvalidCastException
            // here, before any parameter is set.
            G964_TrochoidalTurning tempFunction = (G964_TrochoidalTurning)_Function;

            // Entries are handled in the dictionary's enumeration order, and each key is tested
            // against the branches from top to bottom, so only the first branch whose string
            // equals it runs. Only First() of each list is used: with [e1, e2] under a matching
            // key, e1 supplies the value and gets the flag while e2 is ignored. An empty list
            // under a matching key makes First() throw InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> tempPair in _SyntaxCodeElements)
            {
                // String == compares contents ordinally and case-sensitively, so a key that
                // differs only in letter case matches no branch and is dropped without any error.
                if (tempPair.Key == StringResources.GetMessage(4852))
                {
                    // The type argument decides how the element is read: this branch and most
                    // others use double, while the four branches for messages 9089, 9074, 9083 and
                    // 9086 use int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(4852), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    // The flag is true exactly when the embedded integer for this branch is
                    // non-zero. Each branch reads its own EmbeddedDataReader entry, so the flag
                    // can differ from one parameter to the next even though the code pattern is
                    // the same.
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17684) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9089))
                {
                    // One of the int-typed parameters. Changing the type argument here changes the
                    // type of the value handed to ParameterSetter for this name.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9089), this.GetFunctionParameter<int>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17688) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(8338), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17692) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9074), this.GetFunctionParameter<int>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17696) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9077), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17700) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9080), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17704) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9083), this.GetFunctionParameter<int>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17708) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9086), this.GetFunctionParameter<int>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17712) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(7801), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17716) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9098), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17720) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(9101), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17724) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(1480), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17728) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(8329), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17732) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(8335), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17736) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(2879), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17740) != 0);
                }
                else if (tempPair.Key == StringResources.GetMessage(3165))
                {
                    // Last branch of the chain. A new parameter needs its own else-if that uses
                    // the resource string both for the key comparison and as the SetParameter
                    // name, chooses the element type, and reads its own EmbeddedDataReader entry
                    // for the flag.
                    ParameterSetter.SetParameter(DateRange.AsCycle(tempFunction), StringResources.GetMessage(3165), this.GetFunctionParameter<double>(tempPair.Key, ParameterValueWrapper.Wrap(tempPair.Value.First())));
                    BothHolder63.SetFlag(tempPair.Value.First(), EmbeddedDataReader.GetInt(17744) != 0);
                }
            }
        }
    }
}
