/*
 * Fills a FreeAxisForSwitching block with the start and end positions of four channels, taken from
 * parsed code lines of the 4-channel Swiss language. Each dictionary entry is matched by the
 * prefix of its first element's code and parsed into one of eight integer slots, along with a
 * presence flag. A second pass runs every slot through VerifyPrivateParameters and resets any slot
 * that fails to NOT_DEFINED_INTEGER_VALUE.
 */
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    /// <summary>
    /// Swiss with 4 channels
    /// </summary>
    /// <seealso cref="Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage.TMCISOLanguageSwissMachine4Channel" />
    public partial class EvoDECO10ISO_10: TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// Requires funcBlock to be a FreeAxisForSwitching, because the result of the "as" cast is
        /// used without a null check. Every list in the dictionary must hold at least one element,
        /// because element zero is read unconditionally.
        /// </summary>
        private void ApplyAxisSwitchingCodes(IInterpretableFunction funcBlock, IDictionary<string, List<SyntaxAnalyserCodeElement>> privateProgramROtherSyntaxAnalyserCodeLines, ProgramContext context)
        {
            FreeAxisForSwitching fbProgram = funcBlock as FreeAxisForSwitching;
            // Entries are handled in dictionary order. If two entries match the same code, the
            // later one overwrites the earlier one's value and presence flag. Entries whose code
            // matches none of the eight prefixes are ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> i in privateProgramROtherSyntaxAnalyserCodeLines)
            {
                // Matching uses StartsWith in an else-if chain, so only the first code whose name
                // is a prefix of the element's code is applied. Reordering the branches can change
                // which slot receives a value.
                if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Start_Position_1.ToString()))
                {
                    // The parameter is parsed from both the recognized code and its original text
                    // without blanks. The result is kept raw here and checked only after the loop.
                    fbProgram.StartPositionC1 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    // Presence means only that the original text is non-empty. It is set apart
                    // from validation, so a slot can later be reset to NOT_DEFINED_INTEGER_VALUE
                    // while its presence flag stays true.
                    fbProgram.StartPositionPresenceC1 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Start_Position_2.ToString()))
                {
                    fbProgram.StartPositionC2 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.StartPositionPresenceC2 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Start_Position_3.ToString()))
                {
                    fbProgram.StartPositionC3 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.StartPositionPresenceC3 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Start_Position_4.ToString()))
                {
                    fbProgram.StartPositionC4 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.StartPositionPresenceC4 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Destiny_Position_1.ToString()))
                {
                    // The destiny-position codes fill the EndPosition slots, following the same
                    // parse-and-flag pattern as the start positions.
                    fbProgram.EndPositionC1 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.EndPositionPresenceC1 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Destiny_Position_2.ToString()))
                {
                    fbProgram.EndPositionC2 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.EndPositionPresenceC2 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Destiny_Position_3.ToString()))
                {
                    fbProgram.EndPositionC3 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.EndPositionPresenceC3 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
                else if (i.Value[0].Code.StartsWith(EvoDECO10ISOCodes.P_Program_Axis_Destiny_Position_4.ToString()))
                {
                    fbProgram.EndPositionC4 = GetFunctionParameter<int>(i.Value[0].Code, i.Value.First().OriginalCodeWithoutEmptyCharacters);
                    fbProgram.EndPositionPresenceC4 = i.Value.First().OriginalCodeWithoutEmptyCharacters.Length != 0;
                }
            }
            // Validation runs after the loop so that every slot is checked, including slots that
            // no entry set, which keep whatever value the block already held.
            if (!VerifyPrivateParameters(fbProgram.StartPositionC1))
            {
                // A value that fails verification is replaced with the shared not-defined marker
                // rather than raising an error, so later code sees a known value instead of a
                // rejected one.
                fbProgram.StartPositionC1 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.StartPositionC2))
            {
                fbProgram.StartPositionC2 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.StartPositionC3))
            {
                fbProgram.StartPositionC3 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.StartPositionC4))
            {
                fbProgram.StartPositionC4 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.EndPositionC1))
            {
                fbProgram.EndPositionC1 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.EndPositionC2))
            {
                fbProgram.EndPositionC2 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            if (!VerifyPrivateParameters(fbProgram.EndPositionC3))
            {
                fbProgram.EndPositionC3 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
            // The eight checks are independent of each other. Their order affects nothing, and a
            // failure in one channel leaves the other slots unchanged.
            if (!VerifyPrivateParameters(fbProgram.EndPositionC4))
            {
                fbProgram.EndPositionC4 = Obnotec.TISIS.Common.ConstantsParameters.NOT_DEFINED_INTEGER_VALUE;
            }
        }
    }
}
