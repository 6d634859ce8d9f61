/*
 * Decodes the parameters of three functions for the EvoDECO10 language: two private helpers fill a
 * G945 or G946 management cycle, and the public G950 override fills a SetToolRotation. Each method
 * casts the incoming function to its concrete type, walks the dictionary of parsed code elements,
 * and handles each recognised key the same way. It converts the key's first element with
 * GetFunctionParameter, stores the result, then marks that element through BothHolder63.SetFlag
 * with a flag read from EmbeddedDataReader. Unrecognised keys are skipped. The G950 decoder then
 * fills in defaults for its five parameters once the loop is done.
 */
using System;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Métodos privados

        /// <summary>
        /// Fills a G945 cycle from parsed code elements. The cast throws InvalidCastException if
        /// _Function is some other function type. Keys are compared with string.Equals, so matching
        /// is exact and case-sensitive.
        /// </summary>
        private void DecodeCleaningBackSpindleParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G945_PP_EvoDECO_CleaningBackSpindleManagement cleaningManagement = (G945_PP_EvoDECO_CleaningBackSpindleManagement)_Function;
            // A dictionary holds each key once and only one key can equal a given message, so each
            // branch runs at most once per call; the order of the stored parameters follows the
            // dictionary's enumeration order.
            foreach (var kvp in _SyntaxCodeElements)
            {
                if (kvp.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // Only the first element of the key's list is used; First() throws
                    // InvalidOperationException if that list is empty. The value is stored on the
                    // cycle view from DateRange.AsCycle under the same message key that was
                    // matched, parsed as int for the first two keys and as double for 2876.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cleaningManagement),
                                                 StringResources.GetMessage(4852),
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    // The flag is true when EmbeddedDataReader id 36300 reads non-zero; each
                    // branch in this file reads a different id.
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36300) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cleaningManagement),
                                                 StringResources.GetMessage(4855),
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36304) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cleaningManagement),
                                                 StringResources.GetMessage(2876),
                                                 GetFunctionParameter<double>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36308) != 0);
                }
            }
        }

        /// <summary>
        /// Same pattern as the G945 decoder, applied to a G946 cycle and reading its own
        /// EmbeddedDataReader ids for the flags.
        /// </summary>
        private void DecodePneumaticDrillerParameters(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G946_PP_EvoDECO10_PneumaticDrillerManagement drillerManagement = (G946_PP_EvoDECO10_PneumaticDrillerManagement)_Function;
            foreach (var kvp in _SyntaxCodeElements)
            {
                if (kvp.Key.Equals(StringResources.GetMessage(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(drillerManagement),
                                                 StringResources.GetMessage(4852),
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36312) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(drillerManagement),
                                                 StringResources.GetMessage(4855),
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36316) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(2876)))
                {
                    // Unlike the G945 decoder, the 2876 value is parsed as int here, so a
                    // fractional value takes whatever path GetFunctionParameter<int> gives it.
                    ParameterSetter.SetParameter(DateRange.AsCycle(drillerManagement),
                                                 StringResources.GetMessage(2876),
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36320) != 0);
                }
            }
        }

        #endregion

        /// <summary>
        /// Decodes G950 into a SetToolRotation in two phases. The loop stores whichever of the five
        /// parameters the block supplied, each key through its own holder setter. The checks after
        /// the loop then supply a default for a parameter when its check does not pass.
        /// </summary>
        public override void DecodeG950Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            SetToolRotation toolRotation = (SetToolRotation)_Function;
            foreach (var kvp in _SyntaxCodeElements)
            {

                if (kvp.Key.Equals(StringResources.GetMessage(7801)))
                {
                    SelfHolder030.SetValue(toolRotation,
                                           GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36324) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(9003)))
                {
                    SingletonHolder0064.SetValue(toolRotation,
                                                 GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36328) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(1480)))
                {
                    SingletonHolder78.SetValue(toolRotation,
                                               GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36332) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(9000)))
                {
                    InstanceHolder0917.SetValue(toolRotation,
                                                GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36336) != 0);
                }
                else if (kvp.Key.Equals(StringResources.GetMessage(9101)))
                {
                    // 9101 is the only G950 parameter parsed as double.
                    InstanceHolder0076.SetValue(toolRotation,
                                                GetFunctionParameter<double>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(36340) != 0);
                }
            }

            // These checks run only after every element has been processed. Each reads a value
            // from toolRotation through one holder and passes it to SelfHolder0052.Negate. When
            // that returns false, it stores a default built from the parameter's key through the
            // same setter the loop uses for that key. For example, when this first check fails,
            // SelfHolder030 receives CreateDefaultToolSet for key 7801.
            if (!SelfHolder0052.Negate(InstanceHolder1025.GetValue(toolRotation)))
            {
                SelfHolder030.SetValue(toolRotation, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(7801)));
            }

            // Same check for key 9003, read through InstanceHolder814 and written through
            // SingletonHolder0064.
            if (!SelfHolder0052.Negate(InstanceHolder814.GetValue(toolRotation)))
            {
                SingletonHolder0064.SetValue(toolRotation, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9003)));
            }

            // Same check for key 1480, read through InstanceHolder1086 and written through
            // SingletonHolder78.
            if (!SelfHolder0052.Negate(InstanceHolder1086.GetValue(toolRotation)))
            {
                SingletonHolder78.SetValue(toolRotation, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480)));
            }

            // Same check for key 9000, read through InstanceHolder0606 and written through
            // InstanceHolder0917.
            if (!SelfHolder0052.Negate(InstanceHolder0606.GetValue(toolRotation)))
            {
                InstanceHolder0917.SetValue(toolRotation, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
            }

            if (!SelfHolder0052.Negate(Sentinel90.GetValue(toolRotation)))
            {
                // The 9101 default comes from InstanceHolder0745.CreateDefaultValue rather than
                // CreateDefaultToolSet, the only one of the five built that way.
                InstanceHolder0076.SetValue(toolRotation, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(9101)));
            }
        }
    }
}
