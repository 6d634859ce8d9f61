/*
 * Defines the ISO language for one two-channel machine by extending the Asia two-channel base and
 * adding to what the base builds. InitProgramVariables seeds a fixed range of system variables,
 * some scaled by a unit-dependent factor. The G and M function builders start from the base's
 * per-channel dictionaries and add or overwrite entries for specific channel keys or for every
 * channel. GetLanguageSpecificFunctionDecoders maps each added G function type to a decode method.
 * The decode methods here walk the parsed address words of one call and copy the accepted ones
 * into the function object, rejecting any other address.
 */
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT26_6
{
    /// <summary>
    /// Every override here calls its base implementation first and then extends the returned
    /// collection, so base entries survive unless a key is reassigned.
    /// </summary>
    public class SwissGt26_6ISO : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Forwards the channel count and feature set unchanged; the class keeps no state of its
        /// own.
        /// </summary>
        public SwissGt26_6ISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Runs the base initialisation before adding the I119 to I137 variables, so the base's
        /// variables already exist when these are added.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);
            // The metric factor is the default and is replaced only when the unit is inch; any
            // other unit value keeps the metric factor.
            double ConvertFactor = Values.OUM_FACTOR_MACHINEFILE_SGT26;
            if (_Unit == EnumUnit.ttInch)
                ConvertFactor = Values.IUM_FACTOR_MACHINEFILE_SGT26;

            // I119 to I123 hold 2147483647, the largest int, with no unit scaling.
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I119, new Data_Variable(EnumExtendedAddress.Extad_I119, 2147483647));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I120, new Data_Variable(EnumExtendedAddress.Extad_I120, 2147483647));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I121, new Data_Variable(EnumExtendedAddress.Extad_I121, 2147483647));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I122, new Data_Variable(EnumExtendedAddress.Extad_I122, 2147483647));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I123, new Data_Variable(EnumExtendedAddress.Extad_I123, 2147483647));
            // I124 to I127 divide the same maximum by the unit factor; since ConvertFactor is
            // double the result is a fractional double, e.g. a factor of 1000 gives 2147483.647.
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I124, new Data_Variable(EnumExtendedAddress.Extad_I124, 2147483647 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I125, new Data_Variable(EnumExtendedAddress.Extad_I125, 2147483647 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I126, new Data_Variable(EnumExtendedAddress.Extad_I126, 2147483647 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I127, new Data_Variable(EnumExtendedAddress.Extad_I127, 2147483647 / ConvertFactor));
            // 2147483648 does not fit in int, so C# types the literal as uint; divided by the
            // double factor it becomes a double.
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I128, new Data_Variable(EnumExtendedAddress.Extad_I128, 2147483648 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I129, new Data_Variable(EnumExtendedAddress.Extad_I129, 2147483648 / ConvertFactor));
            // From I128 on, scaled and unscaled entries alternate: I130, I132, I134, I136 and I137
            // keep 2147483648 as an unscaled uint, while I128, I129, I131, I133 and I135 are
            // divided by the factor.
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I130, new Data_Variable(EnumExtendedAddress.Extad_I130, 2147483648));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I131, new Data_Variable(EnumExtendedAddress.Extad_I131, 2147483648 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I132, new Data_Variable(EnumExtendedAddress.Extad_I132, 2147483648));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I133, new Data_Variable(EnumExtendedAddress.Extad_I133, 2147483648 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I134, new Data_Variable(EnumExtendedAddress.Extad_I134, 2147483648));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I135, new Data_Variable(EnumExtendedAddress.Extad_I135, 2147483648 / ConvertFactor));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I136, new Data_Variable(EnumExtendedAddress.Extad_I136, 2147483648));
            _Variables.SystemVariable.Add(EnumExtendedAddress.Extad_I137, new Data_Variable(EnumExtendedAddress.Extad_I137, 2147483648));
        }

        /// <summary>
        /// Builds G functions keyed by channel key and then by G number as a string, adding G904 to
        /// the single-channel key, G908 to the two-channel key and three others to each numbered
        /// channel.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(
            int _NbChannel)
        {
            // Indexing this dictionary by a channel key throws KeyNotFoundException if the base
            // did not create that key, so the base result must contain every key used below.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> result =
                base.GetLanguageSpecificGMainFunctions(_NbChannel);
            Dictionary<string, IInterpretableFunction> functionDictonaryOneChannel =
                new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> functionDictonaryMultiChannel =
                new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> functionDictonaryResearcher =
                new Dictionary<string, IInterpretableFunction>();

            // Each function object is created once; the loops below store references, so one
            // instance is shared by every channel it is assigned to.
            functionDictonaryOneChannel.Add("904", new CounterSpindleWorkingGangGTMachine());
            functionDictonaryMultiChannel.Add("908", new G908_PP_BASE_ASIA_CoolantManagement());
            functionDictonaryResearcher.Add("923", new G923_PP_BASE_BasicExtractor_Management());
            // The key keeps the decimal suffix, so "925.2" is looked up as a separate code from
            // any plain "925".
            functionDictonaryResearcher.Add("925.2", new BAxisFunctionSettings());
            functionDictonaryResearcher.Add("945", new G945_PP_CTGT_CleaningBackSpindleManagement());


            foreach (KeyValuePair<string, IInterpretableFunction> F in functionDictonaryOneChannel)
            {
                // Indexer assignment replaces any base entry with the same G number instead of
                // throwing.
                result[EnumIsoLanguageChannelKey.OneChannelKey][F.Key] = F.Value;
            }

            foreach (KeyValuePair<string, IInterpretableFunction> F in functionDictonaryMultiChannel)
            {
                result[EnumIsoLanguageChannelKey.Multi2ChannelKey][F.Key] = F.Value;
            }


            // Channels run from ChannelOneKey up to and including _NbChannel; if _NbChannel is
            // below ChannelOneKey no channel receives these three functions.
            for (int channel = EnumIsoLanguageChannelKey.ChannelOneKey; channel <= _NbChannel; channel++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> F in functionDictonaryResearcher)
                {
                    result[channel][F.Key] = F.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Maps each function type to the method that fills its parameters; Dictionary.Add throws
        /// ArgumentException if the base already registered one of these types.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> result = base.GetLanguageSpecificFunctionDecoders();
            result.Add(typeof(CounterSpindleWorkingGangGTMachine), DecodeG904Function);
            result.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);
            result.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            result.Add(typeof(BAxisFunctionSettings), DecodeG925Function);
            result.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), DecodeG945Function);

            return result;
        }


        /// <summary>
        /// Builds M auxiliary functions per channel, choosing the M400 to M406 implementation by
        /// the feature set and always adding M350, M224 and M436.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>>
            GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> result =
                base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> functionDictonary =
                new Dictionary<string, IInterpretableFunction>();

            // Relies on an explicit conversion from FeaturesManagementBase to bool; when it yields
            // true the GTMachine variant handles the M400 group, otherwise the plain variant does.
            if ((bool)(_Features))
            {
                // M400, M401, M402, M404 and M406 each get their own instance of the same class;
                // M403 and M405 are not added.
                functionDictonary.Add("M400", new M400StartDeferedCommandsOf36xxGTMachine());
                functionDictonary.Add("M401", new M400StartDeferedCommandsOf36xxGTMachine());
                functionDictonary.Add("M402", new M400StartDeferedCommandsOf36xxGTMachine());
                functionDictonary.Add("M404", new M400StartDeferedCommandsOf36xxGTMachine());
                functionDictonary.Add("M406", new M400StartDeferedCommandsOf36xxGTMachine());
            }
            else
            {
                functionDictonary.Add("M400", new M400StartDeferedCommands());
                functionDictonary.Add("M401", new M400StartDeferedCommands());
                functionDictonary.Add("M402", new M400StartDeferedCommands());
                functionDictonary.Add("M404", new M400StartDeferedCommands());
                functionDictonary.Add("M406", new M400StartDeferedCommands());
            }

            // Assigned with the indexer after the branch, so these three are present whichever
            // branch ran.
            functionDictonary["M350"] = new M350CounterSpindleUnlock();
            functionDictonary["M224"] = new M224FeedBushingOpen();
            functionDictonary["M436"] = new M436CTGT_GuideBushingPosition();


            // Register all defined System M-Codes for all channels
            for (int channel = EnumIsoLanguageChannelKey.ChannelOneKey; channel <= _NbChannel; channel++)
            {
                if (!result.ContainsKey(channel))
                {
                    // The copy constructor gives each missing channel its own dictionary, but the
                    // function objects inside are the same references as in every other channel.
                    result[channel] = new Dictionary<string, IInterpretableFunction>(functionDictonary); //create new instance
                    continue;
                }

                foreach (KeyValuePair<string, IInterpretableFunction> F in functionDictonary)
                    //only insert/overwrite functions that are defined here. Keep all others!
                {
                    result[channel][F.Key] = F.Value;
                }
            }

            return result;
        }

        /// <summary>
        /// Accepts only P10, read as an int from the first code element for that address; any other
        /// address throws a syntax-error ProgException naming it.
        /// </summary>
        void DecodeG908Function(IInterpretableFunction _FunctionForDecoding,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _AddressKeyForPatterns, ProgramContext _Context)
        {
            G908_PP_BASE_ASIA_CoolantManagement _Function = (G908_PP_BASE_ASIA_CoolantManagement)_FunctionForDecoding;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> _Enumerator =
                _AddressKeyForPatterns.GetEnumerator();

            try
            {
                // Removing from a value list inside the loop is allowed because it changes the
                // list, not the dictionary being enumerated.
                while (_Enumerator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CurrentKeyValuePair = _Enumerator.Current;

                    switch (_CurrentKeyValuePair.Key)
                    {
                        case "P10":

                            // Indexing Value[0] throws ArgumentOutOfRangeException if the list for
                            // P10 is empty.
                            _Function.SetFunctionParameter(_FunctionForDecoding,
                                G908_PP_BASE_ASIA_CoolantManagement.ParameterName_P10,
                                GetFunctionParameter<int>(_CurrentKeyValuePair.Key, _CurrentKeyValuePair.Value[0].SyntaxTreeElement));
                            // Consumes the element just read, so the P10 list ends one element
                            // shorter.
                            _CurrentKeyValuePair.Value.Remove(_CurrentKeyValuePair.Value[0]);
                            break;

                        default:
                            throw new ProgException(String.Format(Obnotec.TISIS.ISOAnalyzer.Resources.ExceptionMsgWithValue.ERR_SYNTAXERROR,
                                    _CurrentKeyValuePair.Key));
                    }
                }
            }
            finally
            {
                // Disposed in finally so the enumerator is released even when an unknown address
                // throws.
                _Enumerator.Dispose();
            }
        }

        /// <summary>
        /// Accepts P10 as int and Z as double; only the first element of each list is read, and
        /// none is removed.
        /// </summary>
        void DecodeG923Function(IInterpretableFunction _FunctionForDecoding,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _AddressKeyForPatterns, ProgramContext _Context)
        {
            G923_PP_BASE_BasicExtractor_Management _Function =
                (G923_PP_BASE_BasicExtractor_Management)_FunctionForDecoding;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> _Enumerator =
                _AddressKeyForPatterns.GetEnumerator();

            try
            {
                while (_Enumerator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CurrentKeyValuePair = _Enumerator.Current;

                    switch (_CurrentKeyValuePair.Key)
                    {
                        case "P10":

                            _Function.P10 = GetFunctionParameter<int>(_CurrentKeyValuePair.Key, _CurrentKeyValuePair.Value[0].SyntaxTreeElement);
                            break;
                        case "Z":

                            _Function.Z = GetFunctionParameter<double>(_CurrentKeyValuePair.Key, _CurrentKeyValuePair.Value[0].SyntaxTreeElement);
                            break;
                        // An address other than P10 or Z stops decoding with a syntax-error
                        // ProgException; parameters set before it stay on the function object.
                        default:
                            throw new ProgException(String.Format(Obnotec.TISIS.ISOAnalyzer.Resources.ExceptionMsgWithValue.ERR_SYNTAXERROR,
                                    _CurrentKeyValuePair.Key));
                    }
                }
            }
            finally
            {
                _Enumerator.Dispose();
            }
        }


        /// <summary>
        /// Has the same P10 and Z handling as the G923 decoder, applied to the back spindle
        /// cleaning function.
        /// </summary>
        void DecodeG945Function(IInterpretableFunction _FunctionForDecoding,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _AddressKeyForPatterns, ProgramContext _Context)
        {
            G945_PP_CTGT_CleaningBackSpindleManagement _Function =
                (G945_PP_CTGT_CleaningBackSpindleManagement)_FunctionForDecoding;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> _Enumerator =
                _AddressKeyForPatterns.GetEnumerator();

            try
            {
                while (_Enumerator.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _CurrentKeyValuePair = _Enumerator.Current;

                    switch (_CurrentKeyValuePair.Key)
                    {
                        case "P10":

                            // Reads the first element only; extra P10 elements are left in the
                            // list unread.
                            _Function.P10 = GetFunctionParameter<int>(_CurrentKeyValuePair.Key, _CurrentKeyValuePair.Value[0].SyntaxTreeElement);
                            break;
                        case "Z":

                            _Function.Z = GetFunctionParameter<double>(_CurrentKeyValuePair.Key, _CurrentKeyValuePair.Value[0].SyntaxTreeElement);
                            break;
                        default:
                            // The formatted message includes the rejected address key.
                            throw new ProgException(String.Format(Obnotec.TISIS.ISOAnalyzer.Resources.ExceptionMsgWithValue.ERR_SYNTAXERROR,
                                    _CurrentKeyValuePair.Key));
                    }
                }
            }
            finally
            {
                _Enumerator.Dispose();
            }
        }
    }
}
