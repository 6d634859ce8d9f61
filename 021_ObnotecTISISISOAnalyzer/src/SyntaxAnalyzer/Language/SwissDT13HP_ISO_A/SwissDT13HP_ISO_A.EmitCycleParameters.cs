/*
 * Transfers the parsed arguments of a command onto the cycle object of a
 * G949_PP_ManagementUserSocket function. EmitCycleParameters walks a dictionary that maps
 * parameter names to lists of code elements and acts only on names from a fixed set of thirteen.
 * For each such name it converts the entry's first code element through GetFunctionParameter and
 * stores the result on the function's cycle under the same name. It then marks that same code
 * element with a flag computed from an integer read out of embedded data, so the code elements are
 * changed as well as the function.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOFanucTypeA;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
    /// <summary>
    /// Interface to the language definition of a language similar to the ISO norm type A defined by Fanuc
    /// </summary>
    public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Requires interpretableFunction to be a G949_PP_ManagementUserSocket; programContext is
        /// not read here. Entries are handled in the dictionary's own enumeration order, each
        /// recognised key on its own, with no state carried between iterations.
        /// </summary>
        private void EmitCycleParameters(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> commandParameters, ProgramContext programContext)
        {
            // This is a direct cast, so any other function type throws InvalidCastException before
            // any parameter is stored.
            G949_PP_ManagementUserSocket gFunction = (G949_PP_ManagementUserSocket)interpretableFunction;

            // process all parameters
            foreach (var parameter in commandParameters)
            {
                // Key matching uses string.Equals, which is an ordinal, case-sensitive comparison,
                // so "v4852" falls through every branch. Names outside the thirteen listed here
                // are skipped without error.
                if (parameter.Key.Equals("V4852"))
                {
                    // Only the first code element of the entry is used; an empty list makes
                    // First() throw InvalidOperationException, leaving keys handled earlier
                    // already stored. The element is wrapped, converted to int by
                    // GetFunctionParameter with the key passed along, and set on the target
                    // returned by AsCycle(gFunction).
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V4852", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // The flag is true when the integer read at this branch's index is nonzero: a
                    // stored 0 gives false, and 5 gives true. Each branch reads its own index,
                    // four above the one before.
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68360) != 0);
                }
                else if (parameter.Key.Equals("V4855"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V4855", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68364) != 0);
                }
                else if (parameter.Key.Equals("V2876"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V2876", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68368) != 0);
                }
                else if (parameter.Key.Equals("V9000"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9000", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68372) != 0);
                }
                else if (parameter.Key.Equals("V9089"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9089", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68376) != 0);
                }
                else if (parameter.Key.Equals("V9074"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9074", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68380) != 0);
                }
                else if (parameter.Key.Equals("V9077"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9077", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68384) != 0);
                }
                else if (parameter.Key.Equals("V9080"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9080", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68388) != 0);
                }
                else if (parameter.Key.Equals("V9083"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9083", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68392) != 0);
                }
                else if (parameter.Key.Equals("V9086"))
                {
                    // Unlike every other key, V9086 is converted as a double rather than an int.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9086", GetFunctionParameter<double>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68396) != 0);
                }
                else if (parameter.Key.Equals("V9092"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V9092", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68400) != 0);
                }
                else if (parameter.Key.Equals("V2879"))
                {
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V2879", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68404) != 0);
                }
                else if (parameter.Key.Equals("V2873"))
                {
                    // This is the last recognised name, and every branch follows the same pattern.
                    // Adding a name means adding a branch with its own key, conversion type and
                    // embedded-data index.
                    ServiceLocator.ParameterSetter.SetParameter(ServiceLocator.DateRange.AsCycle(gFunction), "V2873", GetFunctionParameter<int>(parameter.Key, ServiceLocator.ParameterValueWrapper.Wrap(parameter.Value.First())));
                    ServiceLocator.BothHolder63.SetFlag(parameter.Value.First(), ServiceLocator.EmbeddedDataReader.GetInt(68408) != 0);
                }
            }
        }
    }
}
