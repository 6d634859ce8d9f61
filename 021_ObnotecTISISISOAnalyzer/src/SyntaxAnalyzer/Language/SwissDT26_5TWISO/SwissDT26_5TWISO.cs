/*
 * Customizes an inherited multi-channel language definition. Each override first takes the base
 * class result and then adds or replaces entries, so base entries survive unless a key collides.
 * Variable defaults come from fixed-layout 16-byte records in embedded data, and some of those
 * values are divided by a unit-dependent factor. Function tables map name strings to function
 * objects per channel number: some entries go to one fixed channel and others to every channel of
 * a stepped range. Decoders are keyed by function type; each copies the first code element of
 * every recognised named parameter into the function and then flags that element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_5TWISO
{
    /// <summary>
    /// Declares no fields of its own. Every override starts from the base implementation's result
    /// and amends it, so the call to base at the top of each override is what keeps the inherited
    /// entries.
    /// </summary>
    public class SwissDT26_5TWISO : TMCChannelLanguage.TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Adds nothing to construction; the channel count and features are handled entirely by the
        /// base class.
        /// </summary>
        public SwissDT26_5TWISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel , _Features) { }

        /// <summary>
        /// Lets the base initialise the variables first and then applies 63 records in order, one
        /// SetScaledVariable call each. The records differ only in their offset and in whether
        /// their value is divided by 1.0 or by conv.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);
            // conv starts from a default factor. It is replaced by the double at 64556 only when
            // the numeric value of _Unit equals the integer stored at 64552, so a single unit
            // setting gets a different divisor.
            double conv = EmbeddedDataReader.ReadDouble(64544);
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(64552))
            {
                conv = EmbeddedDataReader.ReadDouble(64556);
            }
            // Record offsets step by 16 from 64564 to 65556, which matches the int, int, double
            // layout that SetScaledVariable reads. The data read by
            // GetLanguageSpecificGMainFunctions begins at 65572, directly after the last record,
            // so a new record cannot be appended without moving that block.
            SetScaledVariable(_Variables, 64564, 1.0);
            SetScaledVariable(_Variables, 64580, 1.0);
            SetScaledVariable(_Variables, 64596, 1.0);
            SetScaledVariable(_Variables, 64612, 1.0);
            SetScaledVariable(_Variables, 64628, 1.0);
            // This is the first record scaled by conv. For example, with a stored double of 50 and
            // a conv of 2, the variable would receive 25, while a record with divisor 1.0 passes
            // its stored double through unchanged.
            SetScaledVariable(_Variables, 64644, conv);
            SetScaledVariable(_Variables, 64660, conv);
            SetScaledVariable(_Variables, 64676, conv);
            SetScaledVariable(_Variables, 64692, conv);
            SetScaledVariable(_Variables, 64708, conv);
            SetScaledVariable(_Variables, 64724, conv);
            SetScaledVariable(_Variables, 64740, 1.0);
            SetScaledVariable(_Variables, 64756, conv);
            SetScaledVariable(_Variables, 64772, 1.0);
            SetScaledVariable(_Variables, 64788, 1.0);
            SetScaledVariable(_Variables, 64804, conv);
            SetScaledVariable(_Variables, 64820, 1.0);
            SetScaledVariable(_Variables, 64836, 1.0);
            SetScaledVariable(_Variables, 64852, conv);
            SetScaledVariable(_Variables, 64868, conv);
            SetScaledVariable(_Variables, 64884, conv);
            SetScaledVariable(_Variables, 64900, conv);
            SetScaledVariable(_Variables, 64916, conv);
            SetScaledVariable(_Variables, 64932, 1.0);
            SetScaledVariable(_Variables, 64948, 1.0);
            SetScaledVariable(_Variables, 64964, 1.0);
            SetScaledVariable(_Variables, 64980, 1.0);
            SetScaledVariable(_Variables, 64996, 1.0);
            SetScaledVariable(_Variables, 65012, conv);
            SetScaledVariable(_Variables, 65028, 1.0);
            SetScaledVariable(_Variables, 65044, 1.0);
            SetScaledVariable(_Variables, 65060, 1.0);
            SetScaledVariable(_Variables, 65076, 1.0);
            SetScaledVariable(_Variables, 65092, conv);
            SetScaledVariable(_Variables, 65108, conv);
            SetScaledVariable(_Variables, 65124, conv);
            SetScaledVariable(_Variables, 65140, conv);
            SetScaledVariable(_Variables, 65156, conv);
            SetScaledVariable(_Variables, 65172, conv);
            SetScaledVariable(_Variables, 65188, conv);
            SetScaledVariable(_Variables, 65204, conv);
            SetScaledVariable(_Variables, 65220, 1.0);
            SetScaledVariable(_Variables, 65236, conv);
            SetScaledVariable(_Variables, 65252, conv);
            SetScaledVariable(_Variables, 65268, 1.0);
            SetScaledVariable(_Variables, 65284, 1.0);
            SetScaledVariable(_Variables, 65300, 1.0);
            SetScaledVariable(_Variables, 65316, 1.0);
            SetScaledVariable(_Variables, 65332, conv);
            SetScaledVariable(_Variables, 65348, conv);
            SetScaledVariable(_Variables, 65364, conv);
            SetScaledVariable(_Variables, 65380, 1.0);
            SetScaledVariable(_Variables, 65396, conv);
            SetScaledVariable(_Variables, 65412, conv);
            SetScaledVariable(_Variables, 65428, conv);
            SetScaledVariable(_Variables, 65444, conv);
            SetScaledVariable(_Variables, 65460, conv);
            SetScaledVariable(_Variables, 65476, conv);
            SetScaledVariable(_Variables, 65492, 1.0);
            SetScaledVariable(_Variables, 65508, conv);
            SetScaledVariable(_Variables, 65524, conv);
            SetScaledVariable(_Variables, 65540, conv);
            SetScaledVariable(_Variables, 65556, conv);
        }

        /// <summary>
        /// Reads one 16-byte record that starts at _DataOffset. The int at +0 selects the variable,
        /// and the int at +4 together with the double at +8 build its value; the double is divided
        /// by _Divisor first. For _DataOffset 64644 the reads are at 64644, 64648 and 64652.
        /// </summary>
        private static void SetScaledVariable(VariableSettings _Variables, int _DataOffset, double _Divisor)
        {
            // The settings passed on are the ones SingletonHolder95 returns for _Variables, not
            // _Variables itself.
            InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(_DataOffset), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(_DataOffset + 4), EmbeddedDataReader.ReadDouble(_DataOffset + 8) / _Divisor));
        }

        /// <summary>
        /// Builds the main function table: the outer key is a channel number and the inner key is a
        /// function name. Three groups are added on top of the base table: two functions for one
        /// channel, one function for another channel, and three functions for every channel in a
        /// range.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Entries are written through the indexer. This replaces any base function with the
            // same name, but the outer lookup needs the channel key to exist already in the base
            // table. A missing channel raises KeyNotFoundException, unlike the auxiliary table
            // below, which creates missing channels.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> results = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            Dictionary<string, IInterpretableFunction> dict1 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> dict2 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> update_table = new Dictionary<string, IInterpretableFunction>();
            // dict1 and dict2 each target a single channel whose number is read from embedded data
            // (65572 and 65576). update_table goes to every channel covered by the loop further
            // down.
            dict1[StringResources.ReadString(12211)] = CounterSpindleFunctionFactory.CreateCounterSpindleFunction();
            dict1[StringResources.ReadString(12747)] = MainHandler12.CreateFunction();
            dict2[StringResources.ReadString(12218)] = InstanceHolder0316.CreateCoolantFunction();
            update_table[StringResources.ReadString(12225)] = Holder118.CreateBasicExtractorFunction();
            update_table[StringResources.ReadString(12232)] = CleaningBackSpindleFunctionFactory.CreateCleaningFunction();
            update_table[StringResources.ReadString(12246)] = Holder89.CreateCleaningStopFunction();
            foreach (KeyValuePair<string, IInterpretableFunction> item in dict1)
            {
                results[EmbeddedDataReader.ReadInt32(65572)][item.Key] = item.Value;
            }
            foreach (KeyValuePair<string, IInterpretableFunction> item2 in dict2)
            {
                results[EmbeddedDataReader.ReadInt32(65576)][item2.Key] = item2.Value;
            }
            // Channel numbers start at the value stored at 65580 and advance by the value at
            // 65584, up to and including _NbChannel. For example, a start of 2 and a step of 2
            // with _NbChannel 5 would give channels 2 and 4.
            for (int num = EmbeddedDataReader.ReadInt32(65580); num <= _NbChannel; num += EmbeddedDataReader.ReadInt32(65584))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item4 in update_table)
                {
                    // The same function instances are stored under every channel in the range, so
                    // any state a function object holds is shared by those channels.
                    results[num][item4.Key] = item4.Value;
                }
            }
            return results;
        }

        /// <summary>
        /// Maps each function type to the method that fills in its parameters. A decoder is called
        /// with the function object, its parsed parameters keyed by name, and the program context.
        /// Indexer assignment replaces any decoder the base registered for the same type.
        /// </summary>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> results = base.GetLanguageSpecificFunctionDecoders();
            results[typeof(CounterSpindleWorkingGangDTMachine)] = DecodeG904Function;
            results[typeof(G908_PP_BASE_ASIA_CoolantManagement)] = DecodeG908Function;
            results[typeof(G923_PP_BASE_BasicExtractor_Management)] = DecodeG923Function;
            results[typeof(BAxisWorkingPlaneFunction)] = DecodeG926Function;
            results[typeof(G945_PP_DT_CleaningBackSpindleManagement)] = DecodeG945Function;
            return results;
        }

        /// <summary>
        /// Builds the auxiliary function table per channel. Unlike the main table, any channel in
        /// the range that is absent from the base result is created here.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> results = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> update_table = new Dictionary<string, IInterpretableFunction>();
            // The same four names are registered in both branches. The feature flag only decides
            // which kind of function object they receive.
            if (_Features.UT)
            {
                update_table[StringResources.ReadString(11162)] = SingletonHolder28.CreateEnabledFunction();
                update_table[StringResources.ReadString(11169)] = SingletonHolder28.CreateEnabledFunction();
                update_table[StringResources.ReadString(11176)] = SingletonHolder28.CreateEnabledFunction();
                update_table[StringResources.ReadString(11230)] = SingletonHolder28.CreateEnabledFunction();
            }
            else
            {
                update_table[StringResources.ReadString(11162)] = TokenHolder57.CreateAlternateMAuxFunction();
                update_table[StringResources.ReadString(11169)] = TokenHolder57.CreateAlternateMAuxFunction();
                update_table[StringResources.ReadString(11176)] = TokenHolder57.CreateAlternateMAuxFunction();
                update_table[StringResources.ReadString(11230)] = TokenHolder57.CreateAlternateMAuxFunction();
            }
            // These three names are added whatever the feature flag says.
            update_table[StringResources.ReadString(11071)] = SingletonHolder0275.CreateSpindleFunction();
            update_table[StringResources.ReadString(8356)] = Holder27.CreateAuxFunctionB();
            update_table[StringResources.ReadString(12253)] = StaticHolder0152.CreateAuxFunctionC();
            // This channel range has its own start (65588) and step (65592), read separately from
            // the main table's range, and it also runs up to and including _NbChannel.
            for (int i = EmbeddedDataReader.ReadInt32(65588); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(65592))
            {
                if (!results.ContainsKey(i))
                {
                    // A new channel gets its own copy of update_table, so later edits to one
                    // channel's dictionary reach neither update_table nor the other channels; the
                    // function objects inside are still shared. The continue skips the merge,
                    // which would only rewrite the same values.
                    results[i] = new Dictionary<string, IInterpretableFunction>(update_table);
                    continue;
                }
                foreach (KeyValuePair<string, IInterpretableFunction> item in update_table)
                {
                    // An existing channel keeps its base entries whose names are not in
                    // update_table; entries with matching names are replaced.
                    results[i][item.Key] = item.Value;
                }
            }
            return results;
        }


        /// <summary>
        /// Fills a G908_PP_BASE_ASIA_CoolantManagement from its parsed parameters; the cast throws
        /// InvalidCastException if this decoder is registered for another type. Eleven names are
        /// recognised and all of them are read as int. Any other name is skipped without error.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction decoder, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G908_PP_BASE_ASIA_CoolantManagement function = (G908_PP_BASE_ASIA_CoolantManagement)decoder;
            // The explicit enumerator with try/finally behaves like a foreach: the enumerator is
            // disposed even if a parameter conversion throws partway through.
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> values = _Parameters.GetEnumerator();
            try
            {
                while (values.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element = values.Current;
                    // Each branch uses only the first code element of the list, and an empty list
                    // makes First() throw InvalidOperationException. After the value is stored,
                    // that same element gets a flag taken from an embedded int, where nonzero
                    // means true. Each parameter has its own flag offset; they step by 4 from
                    // 65596 to 65636.
                    if (element.Key == StringResources.ReadString(4852))
                    {
                        // The name passed to SetParameter is read again instead of taken from
                        // element.Key. The two are equal in this branch, but changing one resource
                        // index without the other would store the value under a different name.
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65596) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9086))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9086), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65600) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(7801))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(7801), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65604) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9092))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9092), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65608) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9095))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9095), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65612) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9614))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9614), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65616) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9101))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9101), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65620) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(9003))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9003), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65624) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(1480))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(1480), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65628) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(8329))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65632) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(8332))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8332), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65636) != 0);
                    }
                }
            }
            finally
            {
                if (values != null)
                {
                    values.Dispose();
                }
            }
        }
		/// <summary>
		/// Fills a G923_PP_BASE_BasicExtractor_Management. Of its two recognised names, one is read
		/// as int and the other as double, so the type argument of GetFunctionParameter has to
		/// match each parameter. Its flag offsets continue at 65640 and 65644.
		/// </summary>
		private void DecodeG923Function(IInterpretableFunction decoder, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G923_PP_BASE_BasicExtractor_Management function = (G923_PP_BASE_BasicExtractor_Management)decoder;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> values = _Parameters.GetEnumerator();
            try
            {
                while (values.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element = values.Current;
                    if (element.Key == StringResources.ReadString(9086))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9086), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65640) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(8329))
                    {
                        // This name is also handled by the G908 decoder, but here it is converted
                        // to double instead of int.
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65644) != 0);
                    }
                }
            }
            finally
            {
                if (values != null)
                {
                    values.Dispose();
                }
            }
        }
		/// <summary>
		/// Fills a G945_PP_DT_CleaningBackSpindleManagement with two int parameters and one double.
		/// Its flag offsets, 65648 to 65656, follow directly after the G923 ones, so the flag words
		/// of all three decoders form one contiguous run from 65596 that sits right after the
		/// channel-range values.
		/// </summary>
		private void DecodeG945Function(IInterpretableFunction decoder, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G945_PP_DT_CleaningBackSpindleManagement function = (G945_PP_DT_CleaningBackSpindleManagement)decoder;
            IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> values = _Parameters.GetEnumerator();
            try
            {
                while (values.MoveNext())
                {
                    KeyValuePair<string, List<SyntaxAnalyserCodeElement>> element = values.Current;
                    if (element.Key == StringResources.ReadString(4852))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65648) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(4855))
                    {
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65652) != 0);
                    }
                    else if (element.Key == StringResources.ReadString(2876))
                    {
                        // This is the only parameter in this decoder converted as double; the two
                        // before it are read as int.
                        ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2876), GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First())));
                        BothHolder63.SetFlag(element.Value.First(), EmbeddedDataReader.ReadInt32(65656) != 0);
                    }
                }
            }
            finally
            {
                if (values != null)
                {
                    values.Dispose();
                }
            }
        }
    }
}
