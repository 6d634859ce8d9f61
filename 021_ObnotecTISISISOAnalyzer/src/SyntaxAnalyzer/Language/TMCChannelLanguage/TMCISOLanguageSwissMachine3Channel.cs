/*
 * Extends the Swiss-machine ISO language with the function tables and decoders for a machine with
 * up to three channels. Each override first takes the dictionaries built by the base class, keyed
 * by channel number and then by code string, and adds entries to them. G236 and G237 go to
 * channels 2 and up. The listed M codes go to every channel. Some G main functions are bound to
 * channel 1, 2 or 3 alone. The added decoders read an "O" column into a part number. When that
 * number is 0, they fall back to a system parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCMachineLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage
{
    public partial class TMCISOLanguageSwissMachine3Channel : TMCISOLanguageSwissMachine
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base constructor. All table
        /// building happens in the overrides it invokes.
        /// </summary>
        public TMCISOLanguageSwissMachine3Channel(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Channel 1 keeps the base G auxiliary table unchanged, and each channel from 2 to
        /// _NbChannel gains G236 and G237. With _NbChannel below 2 the loop does not run and
        /// nothing is added.
        /// </summary>
        protected override Dictionary<Int32, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<Int32, IDictionary<String, IInterpretableFunction>> ret = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
            // The same function instances in this buffer are added to every channel, so channels 2
            // and up share one CounterSpindleSynchronization and one
            // CalculateShiftingMoreThan2Channels object.
            Dictionary<String, IInterpretableFunction> buffer = new Dictionary<String, IInterpretableFunction>();
            // G236 : Counter spindle synchronization
            buffer.Add("G236", new CounterSpindleSynchronization());
            // G237 : Calculation spindle shifting
            buffer.Add("G237", new CalculateShiftingMoreThan2Channels());
            // Add new functions for each channel
            for(int i = 2; i <= _NbChannel; i += 1)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> entry in buffer)
                {
                    // This goes through the collection Add of a dictionary, so ret[i] must already
                    // exist for the channel. It throws if the base table already defines the same
                    // code there.
                    ret[i].Add(entry);
                }
            }

            return ret;
        }

        /// <summary>
        /// Adds the sleeve, cut-off slide, mobile guide, guide bush and counter spindle M codes to
        /// every channel from 1 to _NbChannel. Unlike the G auxiliary table, a channel missing from
        /// the base result is created here rather than causing an error.
        /// </summary>
        protected override Dictionary<Int32, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<Int32, IDictionary<String, IInterpretableFunction>> ret = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<String, IInterpretableFunction> buffer = new Dictionary<String, IInterpretableFunction>();
            //M31 :  TISIS INTERNAL COMMAND / SUPPORT OF METALCOMPACT 77 MACHINE PHASE 1
            buffer.Add("M31", new ControlSleeveClose());
            //M33 :  TISIS INTERNAL COMMAND / SUPPORT OF METALCOMPACT 77 MACHINE PHASE 1
            buffer.Add("M33", new ControlSleeveOpen());
            //M34 :  TISIS INTERNAL COMMAND / SUPPORT OF METALCOMPACT 77 MACHINE PHASE 1
            buffer.Add("M34", new ControlSleeveInitialisation());
            buffer.Add("M46", new AdvanceCutOffSlideSF6());
            buffer.Add("M48", new AdvanceCutOffSlideSF6Type2());
            buffer.Add("M51", new AdvanceMobileGuideSF6());
            buffer.Add("M53", new AdvanceMobileGuideSF6Type2());
            buffer.Add("M52", new ReturnMobileGuideSF4());
            buffer.Add("M54", new ReturnMobileGuideSF4Type2());
            buffer.Add("M35", new ManagementAjustableGuideBushType2());
            //M360  :  TISIS INTERNAL COMMAND / SUPPORT OF METALCOMPACT AND BK8 MACHINE PHASE 1
            buffer.Add("M360", new CounterSpindleinParallel());
            //M370  :  TISIS INTERNAL COMMAND / SUPPORT OF METALCOMPACT AND BK8 MACHINE PHASE 1
            buffer.Add("M370", new CounterSpindleinSeries());
            //M36  :  TISIS INTERNAL COMMAND / SUPPORT OF BK8 MACHINE PHASE 1
            buffer.Add("M36", new CounterSpindleinStop());
            // Add new functions for each channel
            for(int i = 1; i <= _NbChannel; i += 1)
            {
                // A channel with no base entry gets a new dictionary copied from the buffer. The
                // dictionary is its own, but the function objects inside it are still shared with
                // the other channels.
                if (!ret.ContainsKey(i))
                {
                    ret.Add(i, new Dictionary<String, IInterpretableFunction>(buffer));
                }
                else
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> entry in buffer)
                    {
                        // Dictionary.Add throws if the base table already holds one of these M
                        // codes for the channel, so no base definition is silently replaced.
                        ret[i].Add(entry.Key, entry.Value);
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Splits the centering and initialisation G codes by channel. G215, G8, G9 and G82 go to
        /// channel 1, G80 to channel 2 and G81 to channel 3. Keys 1, 2 and 3 are indexed directly
        /// whatever _NbChannel is, so the base result must contain all three channels.
        /// </summary>
        protected override Dictionary<Int32, Dictionary<String, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<Int32, Dictionary<String, IInterpretableFunction>> ret = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            Dictionary<String, IInterpretableFunction> main1Functions = new Dictionary<String, IInterpretableFunction>();
            Dictionary<String, IInterpretableFunction> spindle2Functions = new Dictionary<String, IInterpretableFunction>();
            Dictionary<String, IInterpretableFunction> spindle3Functions = new Dictionary<String, IInterpretableFunction>();
            // G215 : Spindle initialisation
            main1Functions.Add("G215", new ProgramInitialisationCounterSpindleChannel());
            //G8 : Calculation Guide Bush YAW - d3101
            main1Functions.Add("G8", new TISIS100SpindleInitGuideBush());
            //G9 : Calculation Guide Bush YAW - d3103
            main1Functions.Add("G9", new TISIS100SpindleInitGuideBushYAW());
            //G82 : Calculation Centering channel1 - d21012
            main1Functions.Add("G82", new TISIS100CalculationCenteringY());
            //G80 : Calculation Centering channel2 - d22102
            spindle2Functions.Add("G80", new TISIS100CalculationCenteringYSpindle2());
            //G81 : Calculation Centering channel3 - d32102           
            spindle3Functions.Add("G81", new TISIS100CalculationCenteringYSpindle3());

            //Add functions only to main_1
            foreach (KeyValuePair<string, IInterpretableFunction> entry in main1Functions)
            {
                ret[1].Add(entry.Key, entry.Value);
            }
            //Add functions only to main_2
            foreach (KeyValuePair<string, IInterpretableFunction> entry in spindle2Functions)
            {
                ret[2].Add(entry.Key, entry.Value);
            }
            //Add functions only to main_3
            foreach (KeyValuePair<string, IInterpretableFunction> entry in spindle3Functions)
            {
                ret[3].Add(entry.Key, entry.Value);
            }    



            return ret;
        }

        /// <summary>
        /// Maps each function type to the method that fills its parameters from the parsed code
        /// columns. For example, the CalculateShiftingMoreThan2Channels created for G237 is decoded
        /// by DecodeG915Function. Add throws if the base has already registered one of these types.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> ret = base.GetLanguageSpecificFunctionDecoders();
            ret.Add(typeof(ProgramInitialisationCounterSpindleChannel), this.DecodeG900C2Function);
            ret.Add(typeof(VariableInitializationPart), this.DecodeG800Function);
            ret.Add(typeof(ManagementAjustableGuideBushType2), this.DecodeG901Type2Function);
            ret.Add(typeof(CalculateShiftingMoreThan2Channels), this.DecodeG915Function);

            return ret;
        }

        /// <summary>
        /// Fills the part number of a G237 shifting function. The cast assumes the dictionary above
        /// only routes this type here.
        /// </summary>
        protected void DecodeG915Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            CalculateShiftingMoreThan2Channels _CalculateShiftingMoreThan2Channels = (CalculateShiftingMoreThan2Channels)_Function;
            foreach (var column in _SyntaxCodeElements)
            {
                // The key is compared after upper-casing, so both "o" and "O" match. If both are
                // present, the one visited last sets the value.
                if (column.Key.ToUpper() == "O")
                {
                    // Only the first element of the column is read as the integer parameter. An
                    // empty list makes First() throw.
                    _CalculateShiftingMoreThan2Channels.SetPartNumber(GetFunctionParameter<int>(column.Value, new[] { column.Value.First() }));
                    this.IsNumber(column.Value.First(), false);
                }
            }

            // A part number still 0 after the scan, whether the O column was absent or gave 0, is
            // replaced by the CONSTANTE_P system parameter converted to Int32.
            if (_CalculateShiftingMoreThan2Channels.GetPartNumber() == 0)
            {
                _CalculateShiftingMoreThan2Channels.SetPartNumber(Convert.ToInt32(SystemParameters.Instance.GetParameterValue(TMCSystemParameterProvider.CONSTANTE_P))); 
            }
        }

        /// <summary>
        /// Same pattern as DecodeG915Function, applied to the type 2 adjustable guide bush function
        /// registered under M35.
        /// </summary>
        protected void DecodeG901Type2Function(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            ManagementAjustableGuideBushType2 _ManagementAjustableGuideBushType2 = (ManagementAjustableGuideBushType2)_Function;
            foreach (var column in _SyntaxCodeElements)
            {
                if (column.Key.ToUpper() == "O")
                {
                    _ManagementAjustableGuideBushType2.SetPartNumber(this.GetFunctionParameter<int>(column.Value, new[] { column.Value.First() }));
                    this.IsNumber(column.Value.First(), false);
                }
            }

            // The fallback to CONSTANTE_P applies under the same condition as in
            // DecodeG915Function, namely a part number of 0 after the column scan.
            if (_ManagementAjustableGuideBushType2.GetPartNumber() == 0)
            {
                _ManagementAjustableGuideBushType2.SetPartNumber(Convert.ToInt32(SystemParameters.Instance.GetParameterValue(TMCSystemParameterProvider.CONSTANTE_P))); 
            }
        }

        /// <summary>
        /// Handles an M70x sequence for one channel. The list must hold exactly four codes, and the
        /// second, third and fourth must each parse as Int32 once GetCodeWithoutEcart has processed
        /// them.
        /// </summary>
        protected override IInterpretableFunction M70xTreatment(List<CodeElement> _MCodes, Int32 _Channel)
        {
            IInterpretableFunction ret = null;

            // Any other count skips parsing entirely and goes straight to the final return of ret.
            if (_MCodes.Count() == 4)
            {
                Int32 codeSortie;
                Int32 codeEntrée;
                Int32 typeFonction;

                //Test si les codes sont des entiers
                if (!Int32.TryParse(this.GetCodeWithoutEcart(_MCodes[1]), out codeSortie))
                {
                    // A code that fails to parse ends the treatment at once with null, so the
                    // later codes are not examined.
                    return null;
                }

                if (!Int32.TryParse(this.GetCodeWithoutEcart(_MCodes[2]), out codeEntrée))
                {
                    return null;
                }

                if (!Int32.TryParse(this.GetCodeWithoutEcart(_MCodes[3]), out typeFonction))
                {
                    return null;
                }
            }

            // ret is the null set at the start and is not assigned anywhere in this method.
            return ret;
        }

    }
}
