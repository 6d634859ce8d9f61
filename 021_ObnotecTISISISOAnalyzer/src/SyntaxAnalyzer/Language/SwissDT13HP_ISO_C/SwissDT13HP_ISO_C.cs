/*
 * Sets up a two-channel ISO language on top of its base class. It loads program variables from an
 * embedded data table, adds per-channel entries to the base G main-function and M
 * auxiliary-function tables, and registers decoders that copy named call parameters into coolant,
 * extractor and back-spindle cleaning functions. Integers read through EmbeddedDataReader pick the
 * target channels, the loop steps and the per-parameter flags. StringResources supplies the
 * function and parameter names used as dictionary keys. Each override takes the base result first
 * and then adds to it, so base entries stay and a duplicate key makes Dictionary.Add throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_C
{
    /// <summary>
    /// Language handler whose tables and variables are built from the base class's tables plus
    /// entries driven by embedded data.
    /// </summary>
    public class SwissDT13HP_ISO_C : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Program variables sit in the embedded data as fixed 16-byte records starting here: an
        /// int at offset 0, an int at offset 4 and a double at offset 8.
        /// </summary>
        private const int cFirstProgramVariableEntry = 65680;
        private const int cProgramVariableEntrySize = 16;

        /// <summary>
        /// For each machine program variable, tells whether its value is a length converted with the program unit.
        /// </summary>
        private static readonly bool[] cConvertedProgramVariables =
        {
            false, false, false, false, false, true, true, true,
            true, true, true, true, false, true, false, false,
            true, false, false, true, true, true, true, true,
            false, false, false, false, false, true, false, false,
            false, false, true, true, true, true, true, true,
            true, true, true, false, true, true, false, false,
            false, false, true, true, true, false, true, true,
            true, true, true, true, false, true, true, true,
            true
        };

        /// <summary>
        /// Resource ids of the coolant parameter names; the name at index i pairs with the 4-byte
        /// flag at cFirstCoolantParameterFlag + i * 4.
        /// </summary>
        private static readonly int[] cCoolantParameterNames = { 4852, 9086, 7801, 9092, 9095, 9614, 9101, 9003, 1480, 8329, 8332 };
        private const int cFirstCoolantParameterFlag = 66744;

        /// <summary>
        /// Passes the channel count and feature set to the base unchanged.
        /// </summary>
        public SwissDT13HP_ISO_C(int _NbChannel,FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        { }

        /// <seealso cref="ISOProgramHandler.InitProgramVariables(VariableSettings)"/>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base initialisation runs first; the variables below are set after it.
            base.InitProgramVariables(_Variables, _Unit);

            // The divisor defaults to the embedded double at 65660 and is replaced by the one at
            // 65672 only when the numeric unit value equals the embedded int at 65668.
            double conversion = EmbeddedDataReader.ReadDouble(65660);
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(65668))
            {
                conversion = EmbeddedDataReader.ReadDouble(65672);
            }

            // The loop bound follows the flag array, which has 65 entries, so records 0 to 64 are
            // read; the last record starts at 65680 + 64 * 16 = 66704.
            for (int i = 0; i < cConvertedProgramVariables.Length; i++)
            {
                // For example, i = 2 gives a record at 65712, with the value double at 65720.
                int lEntry = cFirstProgramVariableEntry + i * cProgramVariableEntrySize;
                double lValue = EmbeddedDataReader.ReadDouble(lEntry + 8);
                if (cConvertedProgramVariables[i])
                {
                    // Only flagged entries are divided. With a divisor of 2, a stored 10 becomes
                    // 5. A zero divisor gives infinity or NaN instead of throwing, because this is
                    // floating-point division.
                    lValue = lValue / conversion;
                }
                // The record's first int is passed as the variable identifier, and its second int
                // together with the possibly converted value builds the stored value.
                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(lEntry),
                    InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(lEntry + 4), lValue));
            }

        }

        /// <summary>
        /// Adds the same G main functions on top of the base table: one set goes to one channel,
        /// one set to another, and a third set to a range of channels.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> AllChannelGFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // The entries are grouped by destination: all entries in one dictionary go to the same
            // channel or channel range.
            Dictionary<string, IInterpretableFunction> GmainFunction = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> Gchannel1MainFunction = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> GchannelNMainFunction = new Dictionary<string, IInterpretableFunction>();

            GmainFunction.Add(StringResources.ReadString(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            GmainFunction.Add(StringResources.ReadString(12747), MainHandler12.CreateFunction());
            Gchannel1MainFunction.Add(StringResources.ReadString(12218), InstanceHolder0316.CreateCoolantFunction());
            GchannelNMainFunction.Add(StringResources.ReadString(12225), Holder118.CreateBasicExtractorFunction());
            GchannelNMainFunction.Add(StringResources.ReadString(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            GchannelNMainFunction.Add(StringResources.ReadString(12246), Holder89.CreateCleaningStopFunction());

            // Each entry goes into the channel whose key is the embedded int at 66720. Indexing
            // throws KeyNotFoundException if the base table has no entry for that channel.
            Dictionary<string, IInterpretableFunction>.Enumerator enumerator1 = GmainFunction.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                KeyValuePair<string, IInterpretableFunction> iKVPair = enumerator1.Current;
                AllChannelGFunctions[EmbeddedDataReader.ReadInt32(66720)].Add(iKVPair.Key, iKVPair.Value);
            }
            Dictionary<string, IInterpretableFunction>.Enumerator enumerator2 = Gchannel1MainFunction.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                KeyValuePair<string, IInterpretableFunction> iKVPair = enumerator2.Current;
                AllChannelGFunctions[EmbeddedDataReader.ReadInt32(66724)].Add(iKVPair.Key, iKVPair.Value);
            }
            // The start and the step are embedded ints, and the bound includes _NbChannel. Every
            // channel in the range must already exist in the base table, and the same function
            // instances are shared by all of them.
            for (int i = EmbeddedDataReader.ReadInt32(66728); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(66732))
            {
                Dictionary<string, IInterpretableFunction>.Enumerator enumerator3 = GchannelNMainFunction.GetEnumerator();
                while (enumerator3.MoveNext())
                {
                    KeyValuePair<string, IInterpretableFunction> iKVPair = enumerator3.Current;
                    AllChannelGFunctions[i].Add(iKVPair.Key, iKVPair.Value);
                }
            }

            return AllChannelGFunctions;
        }

        /// <summary>
        /// Each function type may be registered only once; Add throws if the base table already
        /// maps that type.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> FunctionDecoders = base.GetLanguageSpecificFunctionDecoders();

            FunctionDecoders.Add(typeof(CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            FunctionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);
            FunctionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            FunctionDecoders.Add(typeof(BAxisWorkingPlaneFunction), DecodeG926Function);
            FunctionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Function);

            return FunctionDecoders;
        }

        /// <seealso cref="ISOProgramHandler.GetLanguageSpecificMAuxFunctions(int, FeaturesManagementBase)"/>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Unlike the G table, channels missing from the base result are created here rather
            // than assumed.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> AllChannelMAuxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            Dictionary<string, IInterpretableFunction> commonMAuxFunction = new Dictionary<string, IInterpretableFunction>();

            // The same four names are bound to one of two function kinds depending on the feature.
            // Each name gets its own instance, because the factory is called once per entry.
            if (SelfInstanceHolder050.HasFeature(_Features))
            {
                commonMAuxFunction.Add(StringResources.ReadString(11162), SingletonHolder28.CreateEnabledFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11169), SingletonHolder28.CreateEnabledFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11176), SingletonHolder28.CreateEnabledFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11230), SingletonHolder28.CreateEnabledFunction());
            }
            else
            {
                commonMAuxFunction.Add(StringResources.ReadString(11162), TokenHolder57.CreateAlternateMAuxFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11169), TokenHolder57.CreateAlternateMAuxFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11176), TokenHolder57.CreateAlternateMAuxFunction());
                commonMAuxFunction.Add(StringResources.ReadString(11230), TokenHolder57.CreateAlternateMAuxFunction());
            }

            commonMAuxFunction.Add(StringResources.ReadString(11071), SingletonHolder0275.CreateSpindleFunction());
            commonMAuxFunction.Add(StringResources.ReadString(8356), Holder27.CreateAuxFunctionB());
            commonMAuxFunction.Add(StringResources.ReadString(12253), StaticHolder0152.CreateAuxFunctionC());

            // The start and the step come from embedded data, and the bound includes _NbChannel.
            for (int i = EmbeddedDataReader.ReadInt32(66736); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(66740))
            {
                if (AllChannelMAuxFunctions.ContainsKey(i))
                {
                    foreach (KeyValuePair<string, IInterpretableFunction> iKVPair in commonMAuxFunction)
                    {
                        // Channels that already exist get the common entries merged in; a name the
                        // base already defines makes Add throw.
                        AllChannelMAuxFunctions[i].Add(iKVPair);
                    }
                }
                else
                {
                    // The copy gives each new channel its own dictionary, so later additions to
                    // one channel do not change the others. The function objects inside are still
                    // shared.
                    AllChannelMAuxFunctions.Add(i, new Dictionary<string, IInterpretableFunction>(commonMAuxFunction));
                }
            }

            return AllChannelMAuxFunctions;
        }

        /// <summary>
        /// Scans every supplied parameter for a known coolant name and stores its value as an int
        /// on the function. Names not in cCoolantParameterNames are ignored.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction _CurrentFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if the decoder is given a function of another
            // type.
            G908_PP_BASE_ASIA_CoolantManagement lFunction = (G908_PP_BASE_ASIA_CoolantManagement)_CurrentFunction;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lCurrent in _FunctionParameters)
            {
                for (int i = 0; i < cCoolantParameterNames.Length; i++)
                {
                    // The resource name is looked up again for each parameter and each candidate;
                    // the match is a case-sensitive ordinal string comparison.
                    string lName = StringResources.ReadString(cCoolantParameterNames[i]);
                    if (lCurrent.Key.Equals(lName))
                    {
                        // Only the first code element of the parameter is used; First throws on an
                        // empty list.
                        ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), lName, GetFunctionParameter<int>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                        // The flag comes from the table entry with the same index as the name. For
                        // example, a match at index 3 reads the int at 66744 + 12 = 66756, and any
                        // non-zero value sets it to true.
                        BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(cFirstCoolantParameterFlag + i * 4) != 0);
                        // Stops at the first matching name, so each parameter is stored at most
                        // once.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles two named parameters, the first stored as an int and the second as a double,
        /// each marking its first code element with its own embedded flag. Other names are skipped.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _CurrentFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            G923_PP_BASE_BasicExtractor_Management lFunction = (G923_PP_BASE_BasicExtractor_Management)_CurrentFunction;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lCurrent in _FunctionParameters)
            {
                if (lCurrent.Key.Equals(StringResources.ReadString(9086)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.ReadString(9086), GetFunctionParameter<int>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                    BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(66788) != 0);
                }
                else if (lCurrent.Key.Equals(StringResources.ReadString(8329)))
                {
                    // The same steps as the int branch, except that the value is read as a double
                    // and the flag is read at 66792.
                    ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.ReadString(8329), GetFunctionParameter<double>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                    BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(66792) != 0);
                }
            }
        }

        /// <summary>
        /// Copies up to three named parameters, two ints and a double, into the cleaning function.
        /// Each one flags its first code element from consecutive embedded ints at 66796, 66800 and
        /// 66804.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _CurrentFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement lFunction = (G945_PP_DT_CleaningBackSpindleManagement)_CurrentFunction;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lCurrent in _FunctionParameters)
            {
                if (lCurrent.Key.Equals(StringResources.ReadString(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.ReadString(4852), GetFunctionParameter<int>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                    BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(66796) != 0);
                }
                else if (lCurrent.Key.Equals(StringResources.ReadString(4855)))
                {
                    // Same pattern as the first branch, for a second int parameter with the flag
                    // at 66800.
                    ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.ReadString(4855), GetFunctionParameter<int>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                    BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(66800) != 0);
                }
                else if (lCurrent.Key.Equals(StringResources.ReadString(2876)))
                {
                    // This last parameter is read as a double, so a fractional value keeps its
                    // fraction.
                    ParameterSetter.SetParameter(DateRange.AsCycle(lFunction), StringResources.ReadString(2876), GetFunctionParameter<double>(lCurrent.Key, ParameterValueWrapper.Wrap(lCurrent.Value.First())));
                    BothHolder63.SetFlag(lCurrent.Value.First(), EmbeddedDataReader.ReadInt32(66804) != 0);
                }
            }
        }

    }
}
