/*
 * Copies the parsed arguments of a G935 function call onto the typed function object. The method
 * walks the dictionary that maps argument names to syntax elements and matches each name against a
 * fixed set of resource strings. For a match, it converts the first element under that name to an
 * int or a double through GetFunctionParameter and stores the value through ParameterSetter on the
 * object returned by DateRange.AsCycle. It then marks that same element through BothHolder63 with
 * a switch read from embedded data. Names outside the set have no effect.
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
    /// Represents a base PTO language.
    /// </summary>
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        #region Public methods

        /// <summary>
        /// Decodifica la función Wave Turning
        /// </summary>
        /// <param name="_Function">Función G935.</param>
        /// <param name="_SyntaxCodeElements">Elementos de código sintáctico.</param>
        /// <param name="_ProgramContext">Context del programa.</param>
        public void DecodeG935PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any other
            // IInterpretableFunction, so this method must only be reached for G935 calls. The cast
            // result feeds every branch below.
            G935_WaveTurning wave = (G935_WaveTurning)_Function;

            // Dictionary keys are unique, so each branch below runs at most once per call, in
            // whatever order the dictionary enumerates. A key that matches no branch falls through
            // the whole chain and is ignored. An empty dictionary leaves the function untouched.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValue in _SyntaxCodeElements)
            {
                // Each test reads the resource string again on every iteration. The same resource
                // id is then passed as the parameter name, so the name given to SetParameter
                // always equals keyValue.Key.
                if (keyValue.Key == StringResources.ReadString(4852))
                {
                    // Only the first syntax element for the key is converted; further elements
                    // under the same name are neither converted nor flagged. An empty list makes
                    // First throw InvalidOperationException. If GetFunctionParameter throws, the
                    // flag line is skipped and the loop stops, and keys handled earlier stay
                    // applied.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(4852), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    // The flag is true exactly when the 32-bit value read at this offset is
                    // non-zero. Each branch reads a different offset, rising by 4 from one branch
                    // to the next.
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16360) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(4855))
                {
                    // Only three things differ from branch to branch: the resource id, the int or
                    // double type argument, and the embedded offset. Adding a recognised name
                    // means choosing all three together.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(4855), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16364) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(2876), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16368) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9000))
                {
                    // This is the first branch that converts to double rather than int. The
                    // element is wrapped the same way; only the requested type changes.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9000), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16372) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9089), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16376) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(8338), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16380) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9074))
                {
                    // Int and double branches are interleaved rather than grouped, so check the
                    // type argument branch by branch when editing.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9074), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16384) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9077), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16388) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9080), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16392) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9083), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16396) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9092))
                {
                    // Int conversion again; GetFunctionParameter also receives the key, alongside
                    // the wrapped element.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9092), GetFunctionParameter<int>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16400) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9095))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9095), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16404) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9098), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16408) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(9101), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16412) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(8329), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16416) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(8335), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16420) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(2879))
                {
                    // As in every branch, the parameter is set on the value returned by
                    // DateRange.AsCycle(wave), which is obtained anew in each call rather than
                    // kept in a local.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(2879), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16424) != 0);
                }
                else if (keyValue.Key == StringResources.ReadString(3165))
                {
                    // This is the last recognised key; its flag offset 16428 ends the run that
                    // starts at 16360 in the first branch.
                    ParameterSetter.SetParameter(DateRange.AsCycle(wave), StringResources.ReadString(3165), GetFunctionParameter<double>(keyValue.Key, ParameterValueWrapper.Wrap(keyValue.Value.First())));
                    BothHolder63.SetFlag(keyValue.Value.First(), EmbeddedDataReader.ReadInt32(16428) != 0);
                }
            }
        }

        #endregion Public methods
    }
}
