/*
 * Extends the function-decoder map inherited from the four-channel Swiss machine language with
 * decoders for this language, and implements the decoder for the integrated bar loader
 * initialization. The analyzer looks up a delegate by the function's type and calls it with the
 * function, its parameters grouped by variable name, and the program context. The bar loader
 * decoder reads up to six named parameters from the code, marks each one as interpreted, and then
 * fills any property still empty from the stored variable values.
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

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Starts from the base map so inherited decoders stay registered. Dictionary.Add throws if
        /// a type is already present, so none of the types added here may already be in the base
        /// map.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> fcoder = base.GetLanguageSpecificFunctionDecoders();

            fcoder.Add(typeof(VariableInitializationPartGuideBushForced), this.DecodeG800Function);
            fcoder.Add(typeof(VariableIntializationIntergratedBarLoader), this.InterpretIntegratedBarLoaderFunction);
            fcoder.Add(typeof(ManagementAjustableGuideBush), this.DecodeG901Function);
            fcoder.Add(typeof(CheckSensor), this.DecodeG902Function);
            // Tool indexing has no dedicated decoder and goes through the generic parameter
            // emitter.
            fcoder.Add(typeof(ToolIndexing), this.EmitFunctionParameters);

            fcoder.Add(typeof(CounterSpindleWorkingGangEvoDecoMachine), this.DecodeG904Function);
            fcoder.Add(typeof(G908_PP_EvoDECO_CoolantManagement), this.ApplyCoolantManagement);
            fcoder.Add(typeof(CallAxisForSwitching), this.ApplyAxisSwitchingFunctions);
            fcoder.Add(typeof(FreeAxisForSwitching), this.ApplyFreeAxisSwitching);

            fcoder.Add(typeof(G923_PP_EvoDECO2032_PartManipulatorManagement), this.ApplyCycleParameters);
            fcoder.Add(typeof(G944_PP_EvoDECO2032_SwitchingSpindleTool), this.ApplySwitchingSpindleToolCycle);
            fcoder.Add(typeof(G945_PP_EvoDECO_CleaningBackSpindleManagement), this.ApplyCleaningBackSpindleCycle);
            fcoder.Add(typeof(SetToolRotation), this.DecodeG950Function);
            fcoder.Add(typeof(PolygoningFunction), this.DecodeG951Function);
            fcoder.Add(typeof(HobbingMode), this.DecodeG952Function);
            fcoder.Add(typeof(ThreadMillingMode), this.DecodeG953Function);
            return fcoder;
        }

        /// <summary>
        /// Parameters written in the code take precedence over stored variable values, because the
        /// stored values are read only for properties still null after the loop.
        /// </summary>
        private void InterpretIntegratedBarLoaderFunction(IInterpretableFunction inter, IDictionary<string, List<SyntaxAnalyserCodeElement>> sac, ProgramContext ctx)
        {
            VariableIntializationIntergratedBarLoader i = (VariableIntializationIntergratedBarLoader)inter;
            // Keys are compared with ordinal, case-sensitive string equality. Any key that is not
            // one of the six listed is skipped and its elements stay uninterpreted.
            foreach (var dico in sac)
            {
                if (dico.Key.Equals("#4852"))
                {
                    // Only the first element of the group is converted and flagged. For example, a
                    // "#4852" group whose first value is 1.5 sets the detection offset to 1.5, and
                    // any later elements in that group are left as they are.
                    i.BarLoaderControlPunctualyVariableDtectionOffset = this.GetFunctionParameter<double>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
                else if (dico.Key.Equals("#4855"))
                {
                    i.BarLoaderFeedLengthHeadPunctualyVariableTimeOfControl = this.GetFunctionParameter<double>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
                else if (dico.Key.Equals("#2876"))
                {
                    i.BarLoaderFeedLengthHeadPunctualyVariable = this.GetFunctionParameter<double>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
                else if (dico.Key.Equals("#9089"))
                {
                    i.BarLoaderFeedLengthHeadPunctualyVariableControlOffset = this.GetFunctionParameter<double>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
                else if (dico.Key.Equals("#8338"))
                {
                    // The picker velocity and the pecking value are read as int, unlike the four
                    // double values above.
                    i.BarLoaderPickerVelocityPunctualyVariable = this.GetFunctionParameter<int>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
                else if (dico.Key.Equals("#9000"))
                {
                    i.BarLoaderPickerPeckingPunctualyVariable = this.GetFunctionParameter<int>(dico.Value, dico.Value.First().Value);
                    dico.Value.First().IsInterpreted = true;
                }
            }
            // The fallback checks the property itself. A value already on the function, whether
            // set by the loop or set before this call, is kept.
            if (!i.BarLoaderControlPunctualyVariableDtectionOffset.HasValue)
                i.BarLoaderControlPunctualyVariableDtectionOffset = GetVariableValue("#4852") as double?;
            if (!i.BarLoaderFeedLengthHeadPunctualyVariableTimeOfControl.HasValue)
                i.BarLoaderFeedLengthHeadPunctualyVariableTimeOfControl = GetVariableValue("#4855") as double?;
            if (!i.BarLoaderFeedLengthHeadPunctualyVariable.HasValue)
                i.BarLoaderFeedLengthHeadPunctualyVariable = GetVariableValue("#2876") as double?;
            if (!i.BarLoaderFeedLengthHeadPunctualyVariableControlOffset.HasValue)
                i.BarLoaderFeedLengthHeadPunctualyVariableControlOffset = GetVariableValue("#9089") as double?;
            // The same rule applies to int here: a stored double leaves the velocity null.
            if (!i.BarLoaderPickerVelocityPunctualyVariable.HasValue)
                i.BarLoaderPickerVelocityPunctualyVariable = GetVariableValue("#8338") as int?;
            // For example, with no "#9000" parameter in the code and the variable holding an int
            // 3, the pecking value becomes 3. If the variable holds nothing or holds a value of
            // another type, it stays null.
            if (!i.BarLoaderPickerPeckingPunctualyVariable.HasValue)
                i.BarLoaderPickerPeckingPunctualyVariable = GetVariableValue("#9000") as int?;
        }
    }
}
