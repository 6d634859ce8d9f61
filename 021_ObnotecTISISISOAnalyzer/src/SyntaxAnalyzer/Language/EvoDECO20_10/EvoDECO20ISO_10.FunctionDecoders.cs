/*
 * Extends the inherited table that maps each interpretable function type to the method that fills
 * it from a parsed program line, adding the EvoDECO-specific entries. Most entries point to
 * decoders outside this file; the bar-loader decoder is defined here. It walks the line's
 * address-to-elements map, copies the recognised values into the function object, and marks the
 * elements it consumed as valid. Once the line has been read, any field still empty falls back to
 * a machine variable. As a result, values written on the line always take precedence over the
 * stored ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.EvoDecoMachine.OtherEvoDeco;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using CallAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching;
using FreeAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.FreeAxisForSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starting from the base table keeps every inherited decoder. Dictionary.Add throws
            // ArgumentException on a duplicate key, so none of the types below may already be
            // registered by the base class.
            Dictionary<Type, FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

            functionDecoders.Add(typeof(VariableInitializationPartGuideBushForced), DecodeG800Function);
            functionDecoders.Add(typeof(VariableIntializationIntergratedBarLoader), DecodeBarLoaderFunction);
            functionDecoders.Add(typeof(ManagementAjustableGuideBush), DecodeG901Function);
            functionDecoders.Add(typeof(CheckSensor), DecodeG902Function);
            functionDecoders.Add(typeof(ToolIndexing), ApplyToolIndexingParameters);
            functionDecoders.Add(typeof(CounterSpindleWorkingGangEvoDecoMachine), DecodeG904Function);
            functionDecoders.Add(typeof(G908_PP_EvoDECO_CoolantManagement), ApplyCoolantFunctionParameters);
            // The two axis-switching types are pinned by the aliases at the top to the
            // AxisSwitching namespace. Note that the Call type uses the "2" variant of the
            // decoder, while the Free type uses the plain one.
            functionDecoders.Add(typeof(CallAxisForSwitching), ApplyAxisSwitchingCodes2);
            functionDecoders.Add(typeof(FreeAxisForSwitching), ApplyAxisSwitchingCodes);
            functionDecoders.Add(typeof(G923_PP_EvoDECO2032_PartManipulatorManagement), ApplyFunctionParameters);
            functionDecoders.Add(typeof(G944_PP_EvoDECO2032_SwitchingSpindleTool), DecodeSpindleToolSwitchParameters);
            functionDecoders.Add(typeof(G945_PP_EvoDECO_CleaningBackSpindleManagement), DecodeCleaningBackSpindleParameters);
            functionDecoders.Add(typeof(SetToolRotation),DecodeG950Function);
            functionDecoders.Add(typeof(PolygoningFunction),DecodeG951Function);
            functionDecoders.Add(typeof(HobbingMode), DecodeG952Function);
            functionDecoders.Add(typeof(ThreadMillingMode), DecodeG953Function);
            // The caller receives the base entries plus the sixteen added above.
            return functionDecoders;
        }

        /// <summary>
        /// Reads the bar-loader cycle's parameters from the program line and marks each recognised
        /// address as understood. Afterwards, each field left empty is filled from the machine's
        /// variables.
        /// </summary>
        private void DecodeBarLoaderFunction(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> element, ProgramContext programContext)
        {
            // The explicit cast throws InvalidCastException if this decoder is ever registered
            // for, or called with, a function of another type.
            VariableIntializationIntergratedBarLoader variableIntializationIntergratedBarLoader =
                (VariableIntializationIntergratedBarLoader) function;
            // Keys are matched as exact strings, so an address not in the list below is skipped
            // and its elements keep whatever IsValid state they already had.
            foreach (var keyValuePair in element)
            {
                if (keyValuePair.Key == "4852")
                {
                    variableIntializationIntergratedBarLoader.NumBarre =
                        GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First());
                    // Changing a property of an element while enumerating is allowed, because the
                    // dictionary's set of keys is not modified.
                    element[keyValuePair.Key].First().IsValid = true;
                }
                else if (keyValuePair.Key == "4855")
                {
                    variableIntializationIntergratedBarLoader.GrippeTube =
                        GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First());
                    element[keyValuePair.Key].First().IsValid = true;
                }

                else if (keyValuePair.Key == "2876")
                {
                    variableIntializationIntergratedBarLoader.NumPince =
                        GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First());
                    element[keyValuePair.Key].First().IsValid = true;
                }

                else if (keyValuePair.Key == "9089")
                {
                    variableIntializationIntergratedBarLoader.GrippeBarreDecoupeEncours =
                        GetFunctionParameter<double>(keyValuePair.Key, keyValuePair.Value.First());
                    element[keyValuePair.Key].First().IsValid = true;
                }

                else if (keyValuePair.Key == "8338")
                {
                    // The two line-number fields are read as int, while the four other fields are
                    // read as double.
                    variableIntializationIntergratedBarLoader.NumLigneFichierActionBBI =
                        GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First());
                    element[keyValuePair.Key].First().IsValid = true;
                }

                else if (keyValuePair.Key == "9000")
                {
                    variableIntializationIntergratedBarLoader.NumLigneMPP = GetFunctionParameter<int>(keyValuePair.Key, keyValuePair.Value.First());
                    element[keyValuePair.Key].First().IsValid = true;
                }
            }
            // obligatoireNumBarre
            if (IsEmpty(variableIntializationIntergratedBarLoader.NumBarre))
            {
                variableIntializationIntergratedBarLoader.NumBarre = GetVariableValueSafety(SpecificVariableAddress.NumBarre);
            }
            // obligatoireGrippeTube
            if (IsEmpty(variableIntializationIntergratedBarLoader.GrippeTube))
            {
                variableIntializationIntergratedBarLoader.GrippeTube = GetVariableValueSafety(SpecificVariableAddress.GrippageTubeBBI);
            }
            // obligatoireNumPince
            if (IsEmpty(variableIntializationIntergratedBarLoader.NumPince))
            {
                variableIntializationIntergratedBarLoader.NumPince = GetVariableValueSafety(SpecificVariableAddress.NumPince);
            }
            // obligatoireGrippeBarreDecoupeEncours
            if (IsEmpty(variableIntializationIntergratedBarLoader.GrippeBarreDecoupeEncours))
            {
                variableIntializationIntergratedBarLoader.GrippeBarreDecoupeEncours = GetVariableValueSafety(SpecificVariableAddress.GrippeBarreDecoupeEncours);
            }
            // obligatoireNumLigneFichierActionBBI
            if (IsEmpty(variableIntializationIntergratedBarLoader.NumLigneFichierActionBBI))
            {
                // If the stored variable is a double, Convert.ToInt32 rounds to the nearest
                // integer with ties to even, so 7.5 becomes 8 and 6.5 becomes 6, rather than
                // truncating.
                variableIntializationIntergratedBarLoader.NumLigneFichierActionBBI = Convert.ToInt32(GetVariableValueSafety(SpecificVariableAddress.NumLigneFichierActionBBI));
            }
            // obligatoireNumLigneMPP
            if (IsEmpty(variableIntializationIntergratedBarLoader.NumLigneMPP))
            {
                // The variable is addressed by the literal 9000, the same number used as the line
                // key above, instead of through a SpecificVariableAddress member.
                variableIntializationIntergratedBarLoader.NumLigneMPP = Convert.ToInt32(GetVariableValueSafety(9000));
            }
        }
    }
}
