/*
 * Copies parsed parameter values onto a G949_PP_ManagementUserSocket cycle. LoadCycleParameters
 * casts the incoming function to that cycle type. It then walks every entry of the parameter
 * dictionary and compares its key with thirteen names looked up from Singletons.StringResources.
 * For a match, it converts the first code element of that entry, stores the result on the cycle
 * through Singletons.ParameterSetter, and then sets a flag on the same element from a value read
 * through Singletons.EmbeddedDataReader. System.Linq is imported for the First() calls.
 */
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{


    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {


        /// <summary>
        /// Entries are handled one at a time, in the dictionary's enumeration order, and each is
        /// independent of the others. A key that matches none of the thirteen names is skipped
        /// without any error, so the cycle keeps whatever value it already had for that parameter.
        /// The context argument is not read in this method.
        /// </summary>
        private void LoadCycleParameters(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameters, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext context)
        {
            // The explicit cast throws InvalidCastException when the function is any other
            // implementation of IInterpretableFunction, so callers must only pass
            // G949_PP_ManagementUserSocket instances here.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G949_PP_ManagementUserSocket cycle = (Obnotec.TISIS.ISOAnalyzer.Cycles.G949_PP_ManagementUserSocket)(function);
            // Each value is a list of code elements, but only its first element is used. An empty
            // list makes First() throw InvalidOperationException, which ends the loop partway
            // through.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> parameter in parameters)
            {
                // The else-if chain runs the first matching branch only. If two message ids ever
                // resolved to the same string, only the earlier branch would run for that key.
                // Each comparison looks up its name again on every iteration.
                if (parameter.Key == Singletons.StringResources.GetMessage(4852))
                {
                    // The element is wrapped, then converted to int through GetFunctionParameter,
                    // with the key passed along. The converted value is stored on the cycle under
                    // the looked-up name, which is the same string the key was compared with.
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(4852), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // The flag is set on the same first element after the value has been stored.
                    // It is true only when the integer read from EmbeddedDataReader is nonzero.
                    // Each branch reads its own offset, so adding a key means adding both a name
                    // id and an offset.
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56336) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(4855))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(4855), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56340) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(2876))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(2876), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56344) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9000))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9000), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56348) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9089))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9089), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56352) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9074))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9074), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56356) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9077))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9077), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56360) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9080))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9080), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56364) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9083))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9083), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56368) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9086))
                {
                    // This is the only branch that converts to double instead of int. Changing the
                    // type argument changes the type handed to SetParameter for this parameter.
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9086), this.GetFunctionParameter<double>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56372) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(9092))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(9092), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56376) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(2879))
                {
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(2879), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56380) != 0);
                }
                else if (parameter.Key == Singletons.StringResources.GetMessage(2873))
                {
                    // This is the last recognised key. Anything after it in the chain would need
                    // the same three parts: a name lookup, a typed conversion, and a flag offset.
                    Singletons.ParameterSetter.SetParameter(Singletons.DateRange.AsCycle(cycle), Singletons.StringResources.GetMessage(2873), this.GetFunctionParameter<int>(parameter.Key, Singletons.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    Singletons.BothHolder63.SetFlag(parameter.Value.First(), Singletons.EmbeddedDataReader.GetInt(56384) != 0);
                }
            }
        }


    }

}
