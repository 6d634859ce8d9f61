/*
 * The partial class extends the base four-channel Swiss language's map from function types to
 * decoder delegates with this dialect's own decoders, and it holds the decoder for the integrated
 * bar loader initialization. That decoder takes the parsed parameter groups of one program block,
 * keyed by parameter name. It matches each key against names looked up in the shared
 * available-variables table, converts the first element of a matching group and marks it
 * processed. It then fills every parameter that is still unset with a default value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.EvoDecoMachine.OtherEvoDeco;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using CallAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching;
using FreeAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.FreeAxisForSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Builds the type-to-decoder table used to decode the functions of this language.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Each entry is set with the indexer on the base table. An entry for a type the base
            // already maps replaces the base decoder, where Add would throw on the duplicate key.
            Dictionary<Type, FunctionDecoder> functions = base.GetLanguageSpecificFunctionDecoders();
            functions[typeof(VariableInitializationPartGuideBushForced)] = DecodeG800Function;
            functions[typeof(VariableIntializationIntergratedBarLoader)] = GetVariableIntializationIntergratedBarLoader;
            functions[typeof(ToolIndexing)] = ApplyToolIndexing;
            functions[typeof(CounterSpindleWorkingGangEvoDecoMachine)] = DecodeG904Function;
            functions[typeof(G908_PP_EvoDECO_CoolantManagement)] = AddCoolantCommands;
            functions[typeof(CallAxisForSwitching)] = AddAxisSwitchingCalls;
            functions[typeof(FreeAxisForSwitching)] = ApplyAxisSwitchingCodes;
            functions[typeof(G923_PP_EvoDECO10_PartManipulatorManagement)] = ApplyCycleParameters;
            functions[typeof(G945_PP_EvoDECO_CleaningBackSpindleManagement)] = DecodeCleaningBackSpindleParameters;
            functions[typeof(G946_PP_EvoDECO10_PneumaticDrillerManagement)] = DecodePneumaticDrillerParameters;
            functions[typeof(SetToolRotation)] = DecodeG950Function;
            functions[typeof(PolygoningFunction)] = DecodeG951Function;
            functions[typeof(HobbingMode)] = DecodeG952Function;
            functions[typeof(ThreadMillingMode)] = DecodeG953Function;

            return functions;
        }

        /// <summary>
        /// Copies the bar loader parameters from the parsed block onto the function, which must be
        /// a VariableIntializationIntergratedBarLoader or the cast throws. Parameters the block
        /// lacks get a default.
        /// </summary>
        private void GetVariableIntializationIntergratedBarLoader(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> programItems, ProgramContext context)
        {
            var initFormulaG800 = (VariableIntializationIntergratedBarLoader)function;
            // A key matches at most one branch. Keys matching no branch are skipped, and their
            // elements keep their IsProcessed flag unchanged.
            foreach (var item in programItems)
            {
                if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.RAXAlign])
                {
                    // Only the first element of the group is converted and flagged. If a block
                    // gives RAXAlign twice, the first value is used and the second stays
                    // unprocessed. First() throws if a group is empty.
                    initFormulaG800.RAXAlign = GetFunctionParameter<double>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
                else if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.RAXfeed])
                {
                    initFormulaG800.RAXfeed = GetFunctionParameter<double>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
                else if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.SAXAlign])
                {
                    initFormulaG800.SAXAlign = GetFunctionParameter<double>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
                else if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.SAXfeed])
                {
                    initFormulaG800.SAXfeed = GetFunctionParameter<double>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
                else if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.AxisMasterClass])
                {
                    // AxisMasterClass and BarLenght are read as integers, while the four align and
                    // feed values are doubles.
                    initFormulaG800.AxisMasterClass = GetFunctionParameter<int>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
                else if (item.Key == DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.BarLenght])
                {
                    initFormulaG800.BarLenght = GetFunctionParameter<int>(item.Key, item.Value.First().ElementValue);
                    item.Value.First().IsProcessed = true;
                }
            }

            // Defaults are applied only after the loop, so a value found in the block always takes
            // precedence. A value already present on the function before the call is also kept
            // when the block does not set it.
            if (!initFormulaG800.RAXAlign.HasValue)
            {
                initFormulaG800.RAXAlign = GetDefaultDoubleValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.RAXAlign]);
            }
            if (!initFormulaG800.RAXfeed.HasValue)
            {
                initFormulaG800.RAXfeed = GetDefaultDoubleValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.RAXfeed]);
            }
            if (!initFormulaG800.SAXAlign.HasValue)
            {
                initFormulaG800.SAXAlign = GetDefaultDoubleValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.SAXAlign]);
            }
            if (!initFormulaG800.SAXfeed.HasValue)
            {
                initFormulaG800.SAXfeed = GetDefaultDoubleValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.SAXfeed]);
            }
            if (!initFormulaG800.AxisMasterClass.HasValue)
            {
                // Integer parameters take their fallback from GetDefaultIntValue and double
                // parameters from GetDefaultDoubleValue, matching the types they are parsed as
                // above.
                initFormulaG800.AxisMasterClass = GetDefaultIntValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.AxisMasterClass]);
            }
            if (!initFormulaG800.BarLenght.HasValue)
            {
                initFormulaG800.BarLenght = GetDefaultIntValue(DNCLib.GeneralMessages.AvailableVariables[Obnotec.Repository.Resource.Diccionario.Codes.BarLenght]);
            }
        }
    }
}
