/*
 * Fills a hexa-lobe milling cycle object from the parsed G962 call. Each entry of the grouped
 * syntax elements is checked by the function name of its first element against the
 * H6LMC_FUNCTIONNAMES constants. A matching entry has its first data item turned into an int or a
 * double by GetFunctionParameter, stored on the cycle, and linked back to that element through the
 * matching parameter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// A base class that represents TMC-ISO language base
    /// </summary>
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        #region General methods
               #region Function decoding methods
        /// <summary>
        /// Function to decode a G962 function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Syntax code elements</param>
        /// <param name="_ProgramContext">Program context</param>       
        public void DecodeG962Function(Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The direct cast throws InvalidCastException unless the caller passes a
            // HexaLobeMillingCycle, so this method may only be called for functions of that type.
            Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle HLMC = (Obnotec.TISIS.ISOAnalyzer.Functions.Macros.ObnotecCycles.HexaLobeMillingCycle)_Function;
            // Only the first element of each list is read, and First() throws on an empty list. If
            // two entries match the same name, the one enumerated later overwrites the earlier
            // value.
            foreach (var SCE in _SyntaxCodeElements)
            {
                {
                    // The else-if chain lets each entry set at most one property. Entries whose
                    // name matches none of the eight constants are skipped without error.
                    if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.TOOL))
                    {
                        // The raw value is the string form of the first item in CodeElement.Data,
                        // so each element needs at least one data item or the index throws. For
                        // example, data "5" passes the text "5" to GetFunctionParameter<int>.
                        HLMC.ToolNumber = GetFunctionParameter<int>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        // The property holds the converted value, while the parameter object keeps
                        // the syntax element it came from.
                        HLMC.ToolNumberParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.BLOW_OFF_TIME))
                    {
                        HLMC.BlowOffTime = GetFunctionParameter<int>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.BlowOffTimeParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.DAMPING_BLOCK_LENGTH))
                    {
                        // From here, damping block length, lobe angle, gash rounding and wheel
                        // radius are read as Double. For example, lobe angle data "30.5" is passed
                        // as the text "30.5".
                        HLMC.DampingBlockLength = GetFunctionParameter<Double>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.DampingBlockLengthParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.LOBE_ANGLE))
                    {
                        HLMC.LobeAngle = GetFunctionParameter<Double>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.LobeAngleParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.EXTRA_GASH_BOTTOM_ROUNDING))
                    {
                        HLMC.ExtraGashBottomRounding = GetFunctionParameter<Double>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.ExtraGashBottomRoundingParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.GRINDING_WHEEL_ORIENTATION))
                    {
                        // Orientation and the roughing cycle call go back to int, like the tool
                        // number and blow-off time.
                        HLMC.GrindingWheelOrientation = GetFunctionParameter<int>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.GrindingWheelOrientationParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.PERIPHERAL_WHEEL_RADIUS))
                    {
                        HLMC.PeripheralWheelRadius = GetFunctionParameter<Double>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.PeripheralWheelRadiusParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                    else if (SCE.Value.First().CompareToFunctionName(H6LMC_FUNCTIONNAMES.ROUGHING_CYCLE_CALL))
                    {
                        HLMC.RoughingCycleCall = GetFunctionParameter<int>(SCE.Value.First(), SCE.Value.First().CodeElement.Data[0].Data.ToString());
                        HLMC.RoughingCycleCallParameter.SetSyntaxAnalyserCodeElement(SCE.Value.First());
                    }
                }
            }
        }
        #endregion
        #endregion
    }
}
