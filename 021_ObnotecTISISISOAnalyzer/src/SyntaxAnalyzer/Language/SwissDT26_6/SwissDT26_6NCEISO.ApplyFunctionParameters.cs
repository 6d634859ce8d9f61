/*
 * Routes the named parameters collected for one function call onto the cycle of a
 * G949_PP_ManagementUserSocket function object. ApplyFunctionParameters walks the parameter
 * dictionary and matches each key against a fixed chain of names read from StringResources. For a
 * match, it converts the first code element for that key into an int or a double through
 * GetFunctionParameter and hands the value to ParameterSetter for the cycle returned by
 * DateRange.AsCycle. It then sets a flag on that same element through BothHolder63, using a
 * boolean derived from an integer read through EmbeddedDataReader.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6 {

    /// <summary>
    /// Class for reading the instructions of an ISO-Fanuc programme.
    /// </summary>
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA {
        /// <summary>
        /// Passes the recognised parameters of a function call on to its cycle
        /// and sets the flag of the element that holds each of them.
        /// </summary>
        /// <param name="p_cInterpretableFunction">Function of the interpreter</param>
        /// <param name="p_cFunctionParameters">A dictionary containing key/values pairs with the name of the parameters of the function, with all the associated elements.</param>
        /// <param name="p_cContext">The current program context.</param>
        private void ApplyFunctionParameters (IInterpretableFunction p_cInterpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> p_cFunctionParameters, ProgramContext p_cContext) {
            // The cast throws InvalidCastException when the interpreter function is of any other
            // type, so this method only fits calls whose function object is a
            // G949_PP_ManagementUserSocket; a null reference passes the cast unchanged.
            G949_PP_ManagementUserSocket l_cGFunctionKit = (G949_PP_ManagementUserSocket)p_cInterpretableFunction;

            // Entries are handled one at a time in the dictionary's enumeration order. The
            // branches are tested top to bottom, so the first name equal to the key decides which
            // parameter is set.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_pair in p_cFunctionParameters) {
                // Each branch compares the key with a name looked up by number and passes that
                // same looked-up name to SetParameter, so the key and the parameter name agree.
                // The names are looked up again on every iteration of the loop.
                if (l_pair.Key == StringResources.GetMessage (4852)) {
                    // Only the first element of the list is used: any further elements for the
                    // same key are ignored, and First throws InvalidOperationException if the list
                    // is empty. The element is wrapped by ParameterValueWrapper and converted
                    // together with the key.
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (4852), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    // The flag is true exactly when the integer read through EmbeddedDataReader is
                    // non-zero. Each branch reads its own entry, and the entry numbers rise by
                    // four from one branch to the next. The flagged element is the same first
                    // element whose value was just applied.
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59344) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (4855)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (4855), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59348) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (2876)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (2876), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59352) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9000)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9000), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59356) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9089)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9089), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59360) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9074)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9074), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59364) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9077)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9077), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59368) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9080)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9080), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59372) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9083)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9083), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59376) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9086)) {
                    // Unlike every other branch, this one requests the value as a double rather
                    // than an int, so a value such as 2.5 can be passed to the cycle for this
                    // parameter.
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9086), GetFunctionParameter<double> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59380) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (9092)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (9092), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59384) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (2879)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (2879), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59388) != 0);
                } else if (l_pair.Key == StringResources.GetMessage (2873)) {
                    ParameterSetter.SetParameter (DateRange.AsCycle (l_cGFunctionKit), StringResources.GetMessage (2873), GetFunctionParameter<int> (l_pair.Key, ParameterValueWrapper.Wrap (l_pair.Value.First ())));
                    // This is the last branch and there is no final else, so a key that matches
                    // none of the names leaves both the cycle and its code elements unchanged,
                    // without raising an error.
                    BothHolder63.SetFlag (l_pair.Value.First (), EmbeddedDataReader.GetInt (59392) != 0);
                }
            }
        }
    }
}
