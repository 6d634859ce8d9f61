using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /*-----------------------------------------------------------------------------
     * CLASS   : SwissDT26_6NCEISO
     * PROJECT : TISIS
     * PURPOSE : Implement the Swiss DT26.6 NCE ISO language  
     * ---------------------------------------------------------------------------*/
    /// <summary>
    /// Implement the Swiss DT26.6 NCE ISO language
    /// </summary>
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        #region Protected methods and properties

        /*-----------------------------------------------------------------------------
         * METHOD  : DecodeG960Function
         * PURPOSE : Decode 960 G-Function. The code element list could then be amended with appropriate elements.
         * INPUTS  : _Function Function instance.
         *           _SyntaxCodeElements Syntax code elements.
         *           _ProgramContext The program context.
         * OUTPUTS : -
         * NOTES   : -
         *---------------------------------------------------------------------------*/
        /// <summary>
        /// Decode 960 G-Function. The code element list could then be amended with appropriate elements.
        /// </summary>
        /// <param name="_Function">Function instance.</param>
        /// <param name="_SyntaxCodeElements">Syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        protected void DecodeG960Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the caller passes any other function type;
            // this decoder only handles the inclined thread milling cycle.
            TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling lFunction = (TMCISOLanguageBase.MachiningCycles.InclinedThreadMilling) _Function;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> lE = _SyntaxCodeElements.GetEnumerator();
            while (lE.MoveNext())
            {
                KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKVP = lE.Current;
                // Address keys are compared case-sensitively and exactly, so "U1" and "U2" must
                // match the dictionary keys as written; any other address is ignored.
                if (lKVP.Key.Equals("D"))
                {
                    // Only the first element's option id is used to read the parameter, so a
                    // repeated D address does not change which option is read.
                    lFunction.DistanceBetweenool = GetFunctionParameter<int>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.DistanceBetweenoolSpecified = true;
                }
                else if (lKVP.Key.Equals("U1"))
                {
                    // U1 and U2 are separate keys, so X transfer distance and destination position
                    // can be set independently; each falls back to its own setting.
                    lFunction.PartTransferDistanceX = GetFunctionParameter<double>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.PartTransferDistanceXSpecified = true;
                }
                else if (lKVP.Key.Equals("U2"))
                {
                    lFunction.DestinationPositionX = GetFunctionParameter<double>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.DestinationPositionXSpecified = true;
                }
                else if (lKVP.Key.Equals("H"))
                {
                    // The nominal thread diameter and insert width are read as integers, while
                    // thread length and chamfer width are read as doubles; the default settings
                    // are read with the same types.
                    lFunction.NominalThreadDiameter = GetFunctionParameter<int>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.NominalThreadDiameterSpecified = true;
                }
                else if (lKVP.Key.Equals("J"))
                {
                    lFunction.InsertWidth = GetFunctionParameter<int>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.InsertWidthSpecified = true;
                }
                else if (lKVP.Key.Equals("L"))
                {
                    lFunction.ThreadLength = GetFunctionParameter<double>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.ThreadLengthSpecified = true;
                }
                else if (lKVP.Key.Equals("Q"))
                {
                    lFunction.ChamferWidth = GetFunctionParameter<double>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.ChamferWidthSpecified = true;
                }
            }
            // Set default values
            if (!lFunction.DistanceBetweenoolSpecified)
            {
                // The distance between tools shares its default setting with the G900 C2 start-up
                // command, so changing that setting affects both.
                lFunction.DistanceBetweenool = GetDataProvider().GetSettingValue<int>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_DISTANCE_BETWEEN_TOOL);
            }
            if (!lFunction.PartTransferDistanceXSpecified)
            {
                lFunction.PartTransferDistanceX = GetDataProvider().GetSettingValue<double>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_PART_TRANSFER_POSITION_X);
            }
            if (!lFunction.DestinationPositionXSpecified)
            {
                lFunction.DestinationPositionX = GetDataProvider().GetSettingValue<double>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_TARGET_POSITION_X);
            }
            if (!lFunction.NominalThreadDiameterSpecified)
            {
                lFunction.NominalThreadDiameter = GetDataProvider().GetSettingValue<int>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_NOMINAL_THREAD_DIAMETER);
            }
            if (!lFunction.InsertWidthSpecified)
            {
                lFunction.InsertWidth = GetDataProvider().GetSettingValue<int>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_INSERT_WIDTH);
            }
            if (!lFunction.ThreadLengthSpecified)
            {
                lFunction.ThreadLength = GetDataProvider().GetSettingValue<double>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_THREAD_LENGTH);
            }
            if (!lFunction.ChamferWidthSpecified)
            {
                lFunction.ChamferWidth = GetDataProvider().GetSettingValue<double>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_CHAMFER_WIDTH);
            }
        }

        #endregion
        #region Public methods and properties

        /*-----------------------------------------------------------------------------
         * METHOD  : DecodeG900C1Function
         * PURPOSE : Decode G900C1 Function. The code element list could then be amended with appropriate elements.
         * INPUTS  : _Function Function instance.
         *           _SyntaxCodeElements Syntax code elements.
         *           _ProgramContext The program context.
         * OUTPUTS : -
         * NOTES   : -
         *---------------------------------------------------------------------------*/
        /// <summary>
        /// Decode G900C1 Function. The code element list could then be amended with appropriate elements.
        /// </summary>
        /// <param name="_Function">Function instance.</param>
        /// <param name="_SyntaxCodeElements">Syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public void DecodeG900C1Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The C1 start-up command ignores the syntax elements and program context; only the
            // option identifier is passed to the shared base decoder.
            DecodeProgramInitialisationCuttingC1((TMCISOLanguageBase.ProgramInitialisationCuttingC1) _Function, SwissDT26_6NCEISONames.ST_IDENTIFIER_PROGRAM_INITIALISATION_OPTION);
        }

        /*-----------------------------------------------------------------------------
         * METHOD  : DecodeG900C2Function
         * PURPOSE : Decode G900C2 Function. The code element list could then be amended with appropriate elements.
         * INPUTS  : _Function Function instance.
         *           _SyntaxCodeElements Syntax code elements.
         *           _ProgramContext The program context.
         * OUTPUTS : -
         * NOTES   : -
         *---------------------------------------------------------------------------*/
        /// <summary>
        /// Decode G900C2 Function. The code element list could then be amended with appropriate elements.
        /// </summary>
        /// <param name="_Function">Function instance.</param>
        /// <param name="_SyntaxCodeElements">Syntax code elements.</param>
        /// <param name="_ProgramContext">The program context.</param>
        public void DecodeG900C2Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel lFunction = (TMCISOLanguageBase.ProgramInitialisationCounterSpindleChannel) _Function;

            // The option identifier is stored as additional data before the parameters are read,
            // so it is set even when the block has no D address.
            lFunction.AdditionalData = SwissDT26_6NCEISONames.ST_IDENTIFIER_PROGRAM_INITIALISATION_OPTION;

            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> lE = _SyntaxCodeElements.GetEnumerator();
            while (lE.MoveNext())
            {
                KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lKVP = lE.Current;
                if (lKVP.Key.Equals("D"))
                {
                    lFunction.DistanceBetweenool = GetFunctionParameter<int>(lKVP, lKVP.Value.First().Token.OptionId);
                    lFunction.DistanceBetweenoolSpecified = true;
                }
            }
            // Set default values
            if (!lFunction.DistanceBetweenoolSpecified)
            {
                // The default is applied only when no D address was read, so a value given in the
                // program always takes precedence over the setting.
                lFunction.DistanceBetweenool = GetDataProvider().GetSettingValue<int>(SwissDT26_6NCEISONames.ST_SETTING_DEFAULT_DISTANCE_BETWEEN_TOOL);
            }
        }

        #endregion
    }
}
