/*
 * Interprets two fixed-cycle G codes by copying each recognised parameter of the analysed block
 * into the cycle object and marking the source code element. Both methods follow the same pattern:
 * cast the incoming function to its concrete cycle type, walk the parameter dictionary, and
 * compare each key with localised resource strings. On a match, the first code element is
 * converted to an int and stored under that same resource name, then `BothHolder63` flags the
 * element according to whether an embedded integer setting is nonzero. Keys that match no branch
 * are skipped without error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    /// <summary>
    /// Gestiona las funciones interpretables del lenguaje Fanuc tipo A para el módulo SwissDT13S.
    /// </summary>
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Realiza la ejecución del código G de gestión de sondas de ciclos fijos del sistema.
        /// </summary>
        /// <param name="interpretableFunction">Función que está siendo tratada.</param>
        /// <param name="usedParameters">Conjunto de parámetros utilizados.</param>
        /// <param name="programContext">Contexto del programa en ejecución.</param>
        private void InterpretCycle_G947_PP_ManagementProbes(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> usedParameters, ProgramContext programContext)
        {
            // The direct cast throws InvalidCastException if the caller passes any other function
            // type, so dispatch must route only G947 functions here.
            G947_PP_ManagementProbes g947 = (G947_PP_ManagementProbes)interpretableFunction;

            // Each key is handled independently and only its first element is read, so the order
            // of keys does not change the stored values.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in usedParameters)
            {
                // Keys are compared with ordinal `string.Equals` against the resource text, so a
                // key differing in case or wording from the resource falls through every branch.
                if (parameter.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // `First()` throws InvalidOperationException when a matched key has an empty
                    // element list.
                    ParameterSetter.SetParameter(DateRange.AsCycle(g947), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // The flag comes from an embedded setting read on each match; any nonzero
                    // value sets it to true, for example 1 or -1, while 0 sets it to false.
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56308) != 0);
                }
                else if(parameter.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(g947), StringResources.GetMessage(4855), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56312) != 0);
                }
                else if(parameter.Key.Equals(StringResources.GetMessage(9092)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(g947), StringResources.GetMessage(9092), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56316) != 0);
                }
            }
        }

        /// <summary>
        /// Realiza la ejecución del código G de gestión de cabezales de alta frecuencia de ciclos fijos del sistema.
        /// </summary>
        /// <param name="interpretableFunction">Función que está siendo tratada.</param>
        /// <param name="usedParameters">Conjunto de parámetros utilizados.</param>
        /// <param name="programContext">Contexto del programa en ejecución.</param>
        private void InterpretCycle_G948_PP_ManagementHFSpindles(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> usedParameters, ProgramContext programContext)
        {
            // Same contract as the G947 cast: only G948 functions may reach this method.
            G948_PP_ManagementHFSpindles g948 = (G948_PP_ManagementHFSpindles)interpretableFunction;

            // G948 shares the first two resource keys with G947 but reads different embedded
            // settings for their flags, so the two cycles can flag the same key differently.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> parameter in usedParameters)
            {
                if (parameter.Key.Equals(StringResources.GetMessage(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(g948), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56320) != 0);
                }
                else if (parameter.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(g948), StringResources.GetMessage(4855), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56324) != 0);
                }
                else if (parameter.Key.Equals(StringResources.GetMessage(2876)))
                {
                    // This branch and the next exist only for G948, which accepts four parameters
                    // against three for G947.
                    ParameterSetter.SetParameter(DateRange.AsCycle(g948), StringResources.GetMessage(2876), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56328) != 0);
                }
                else if (parameter.Key.Equals(StringResources.GetMessage(9000)))
                {
                    // When a key matches no branch, nothing is stored and the element keeps
                    // whatever flag it already had.
                    ParameterSetter.SetParameter(DateRange.AsCycle(g948), StringResources.GetMessage(9000), this.GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.GetInt(56332) != 0);
                }
            }
        }
    }
}
