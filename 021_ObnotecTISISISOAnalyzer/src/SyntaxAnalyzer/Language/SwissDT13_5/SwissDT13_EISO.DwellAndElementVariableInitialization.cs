/*
 * Copies parsed parameter values from a syntax-analysis criteria map onto two kinds of
 * variable-initialization function, a dwell one and an element one. Each apply method first walks
 * the map, and for each key it recognizes it converts the first code element into a double or int
 * parameter, stores it on the function and sets a flag on that element. A second pass then tests
 * each parameter through a holder check and, where the check is false, stores a default built from
 * the same key. Keys the methods do not recognize are skipped.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        #region Code Steering

        /// <summary>
        /// Fills up to six double parameters of a dwell initialization from the criteria and then
        /// gives any parameter whose check is false a default, so the function leaves with every
        /// parameter either parsed or defaulted.
        /// </summary>
        private void ApplyDwellVariableInitialization(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> criteria, ProgramContext programContext)
        {
            // The direct cast throws InvalidCastException when the function is of another type, so
            // this method must only be routed dwell functions.
            var __function = (TMCISOLanguageBase.VariableInitializationDwell)interpretableFunction;
            foreach (var __keyValuePair in criteria)
            {
                // The criteria keys are compared by string equality with fixed resource strings,
                // so a key matches at most one branch, and a key matching none changes nothing.
                if (__keyValuePair.Key == StringResources.ReadString(4852))
                {
                    // Only the first element of the list is read, and any later elements are
                    // ignored; First throws InvalidOperationException on an empty list, so every
                    // matched key needs at least one element.
                    SelfInstanceHolder089.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    // The flag is set on the same element that supplied the value, and each branch
                    // reads its own embedded integer, where any nonzero value means true.
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69912) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(4855))
                {
                    DwellDoubleSetterB.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69916) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(2876))
                {
                    DwellDoubleSetterC.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69920) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(9000))
                {
                    TokenHolder33.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69924) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(9089))
                {
                    InstanceHolder0623.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69928) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(8338))
                {
                    SingletonHolder063.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69932) != 0);
                }
            }
            // This defaults pass runs after the loop, so it sees the function as the loop left it.
            // Each check is negated again, so a default is written only when the holder's result,
            // negated, is false.
            if (!SelfHolder0052.Negate(InstanceHolder1106.Get(__function)))
            {
                SelfInstanceHolder089.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder894.Get(__function)))
            {
                DwellDoubleSetterB.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4855)));
            }
            if (!SelfHolder0052.Negate(DwellPresenceCheckC.Get(__function)))
            {
                DwellDoubleSetterC.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
            }
            if (!SelfHolder0052.Negate(TokenHolder52.Get(__function)))
            {
                TokenHolder33.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9000)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder0255.Get(__function)))
            {
                InstanceHolder0623.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9089)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0253.Get(__function)))
            {
                SingletonHolder063.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
        }

        /// <summary>
        /// Follows the same two passes as the dwell method but handles only three keys: the first
        /// is parsed as a double, and the other two are parsed as ints.
        /// </summary>
        private void ApplyElementVariableInitialization(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> criteria, ProgramContext programContext)
        {
            // Throws InvalidCastException unless the function is an element initialization.
            var __function = (TMCISOLanguageBase.VariableInitializationElement)interpretableFunction;
            foreach (var __keyValuePair in criteria)
            {
                if (__keyValuePair.Key == StringResources.ReadString(4852))
                {
                    InstanceHolder0106.Set(__function, GetFunctionParameter<double>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69936) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(4855))
                {
                    // This key shares its resource string with a dwell key but is read here as an
                    // int.
                    InstanceHolder089.Set(__function, GetFunctionParameter<int>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69940) != 0);
                }
                else if (__keyValuePair.Key == StringResources.ReadString(2876))
                {
                    StaticHolder020.Set(__function, GetFunctionParameter<int>(__keyValuePair.Key, ParameterValueWrapper.Wrap(__keyValuePair.Value.First())));
                    BothHolder63.SetFlag(__keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(69944) != 0);
                }
            }
            // A parameter gets a default only when its check is false, so values set in the loop
            // above are left in place when the check passes.
            if (!SelfHolder0052.Negate(TokenHolder94.Get(__function)))
            {
                InstanceHolder0106.Set(__function, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(4852)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder0155.Get(__function)))
            {
                // The two int parameters take their defaults from CreateDefaultToolSet rather than
                // CreateDefaultValue, each built from its own key.
                InstanceHolder089.Set(__function, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4855)));
            }
            // Same rule for the third parameter: its default comes from the tool-set factory,
            // using the key matched in the loop.
            if (!SelfHolder0052.Negate(ElementPresenceCheckC.Get(__function)))
            {
                StaticHolder020.Set(__function, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(2876)));
            }
        }

        #endregion Code Steering
    }
}
