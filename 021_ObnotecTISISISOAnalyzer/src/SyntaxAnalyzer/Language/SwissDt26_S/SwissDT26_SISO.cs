/*
 * Extends a two-channel ISO language with machine-specific setup: seeding program variables,
 * registering extra G and M functions per channel, and decoding the parameters of the added G
 * functions. Each override calls its base method first, then adds to or overwrites what the base
 * returned, so base entries are kept unless a key is reassigned. Program variables come from a
 * table of 16-byte records in embedded data. Some record values are scaled by a unit-dependent
 * divisor before being stored. The decoder methods copy matching parameter codes from a parsed
 * block into the function's Parameters map and flag each code element they consume.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public class SwissDT26_SISO : TMCISOLanguageAsiaMachine2Channel
    {
        public SwissDT26_SISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Runs the base initialisation first, so any variable it sets that also appears in the
        /// embedded records is written again here with the record's value.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);

            // The divisor depends on the program unit: 6000 by default, and 236.220 when the unit
            // is inch.
            double maximumSpindleRotationSpeed = 6000;
            if (_Unit == EnumUnit.Inch)
                maximumSpindleRotationSpeed = 236.220;

            // Holds one flag per embedded record (55 entries), read in record order; true means
            // the record's value is divided by the unit-dependent divisor before it is stored.
            bool[] unitDependentValues =
            {
                false, false, false, false, false, true, true, true,
                true, true, true, false, true, false, false, true,
                false, false, true, true, true, true, true, false,
                false, false, false, false, true, false, false, false,
                false, true, true, true, true, true, true, true,
                true, false, true, true, false, false, false, false,
                true, true, true, false, true, true, true, true,
                true, true, false, true, true, true, true
            };

            // The loop length comes from the flag array, so adding or removing a flag changes how
            // many records are read from embedded data.
            for (int entry = 0; entry < unitDependentValues.Length; entry++)
            {
                // Each record is 16 bytes: an int at +0 passed as the variable identifier, an int
                // at +4 passed to CreateValue with the value, and a double at +8. For example,
                // entry 2 starts at 61604 + 2 * 16 = 61636, so its ints are read at 61636 and
                // 61640 and its double at 61644.
                int dataOffset = 61604 + entry * 16;
                double value = EmbeddedDataReader.ReadDouble(dataOffset + 8);
                // For entry 5, which is flagged, a stored 12000 becomes 12000 / 6000 = 2 in metric
                // units, or about 50.8 when the unit is inch.
                if (unitDependentValues[entry])
                    value /= maximumSpindleRotationSpeed;
                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(dataOffset), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(dataOffset + 4), value));
            }
        }

        /// <summary>
        /// Builds the per-channel G function tables by adding to the base result, which maps a
        /// channel key to a dictionary of function code to function.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Codes are grouped by destination: the first two groups each go to one channel key
            // read from embedded data, and the third goes to every channel from 1 to _NbChannel.
            Dictionary<string, IInterpretableFunction> functionsG900G999 = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> functionsCoolant = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> functionsOthers = new Dictionary<string, IInterpretableFunction>();

            functionsG900G999.Add(StringResources.ReadString(12211), new CounterSpindleWorkingGangDTMachine());
            functionsCoolant.Add(StringResources.ReadString(12218), new G908_PP_BASE_ASIA_CoolantManagement());
            functionsOthers.Add(StringResources.ReadString(12225), new G923_PP_BASE_BasicExtractor_Management());
            functionsOthers.Add(StringResources.ReadString(12232), new G945_PP_DT_CleaningBackSpindleManagement());
            functionsOthers.Add(StringResources.ReadString(12246), Holder89.CreateCleaningStopFunction());

            // The target channel key is read from offset 62612. Indexing throws if the base result
            // has no entry for it, and Add throws if the code is already registered in that
            // channel.
            foreach (var func in functionsG900G999)
                functions[EmbeddedDataReader.ReadInt32(62612)].Add(func.Key, func.Value);
            // This uses the same lookup, but reads the channel key from offset 62616.
            foreach (var func in functionsCoolant)
                functions[EmbeddedDataReader.ReadInt32(62616)].Add(func.Key, func.Value);

            // The same function instances are added to each channel, not separate copies. Add
            // throws if the base already registered one of these codes in a channel.
            for (int i = 1; i <= _NbChannel; i++)
            {
                foreach (var func in functionsOthers)
                    functions[i].Add(func.Key, func.Value);
            }

            return functions;
        }

        /// <summary>
        /// Maps each added G function type to the method that fills its Parameters from a parsed
        /// block. Add throws if the base dictionary already has one of these types.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, FunctionDecoder> decoders = base.GetLanguageSpecificFunctionDecoders();

            // CounterSpindleWorkingGangDTMachine is registered here with DecodeG904Function, which
            // is not defined in this class.
            decoders.Add(typeof(CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            decoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);
            decoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            decoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945Function);

            return decoders;
        }

        /// <summary>
        /// Builds the per-channel M auxiliary function tables. Unlike the G tables, these codes
        /// replace any same-code entry from the base, and channels missing from the base result are
        /// created.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> functionsOthers = new Dictionary<string, IInterpretableFunction>();

            // When the feature check on _Features succeeds, the same five codes are bound to
            // functions from CreateEnabledFunction; otherwise they are bound to functions from
            // CreateAlternateMAuxFunction. The code set is the same either way.
            if (SelfInstanceHolder050.HasFeature(_Features))
            {
                functionsOthers.Add(StringResources.ReadString(11162), SingletonHolder28.CreateEnabledFunction());
                functionsOthers.Add(StringResources.ReadString(11169), SingletonHolder28.CreateEnabledFunction());
                functionsOthers.Add(StringResources.ReadString(11176), SingletonHolder28.CreateEnabledFunction());
                functionsOthers.Add(StringResources.ReadString(11194), SingletonHolder28.CreateEnabledFunction());
                functionsOthers.Add(StringResources.ReadString(11230), SingletonHolder28.CreateEnabledFunction());
            }
            else
            {
                functionsOthers.Add(StringResources.ReadString(11162), TokenHolder57.CreateAlternateMAuxFunction());
                functionsOthers.Add(StringResources.ReadString(11169), TokenHolder57.CreateAlternateMAuxFunction());
                functionsOthers.Add(StringResources.ReadString(11176), TokenHolder57.CreateAlternateMAuxFunction());
                functionsOthers.Add(StringResources.ReadString(11194), TokenHolder57.CreateAlternateMAuxFunction());
                functionsOthers.Add(StringResources.ReadString(11230), TokenHolder57.CreateAlternateMAuxFunction());
            }

            functionsOthers.Add(StringResources.ReadString(11071), SingletonHolder0275.CreateSpindleFunction());
            functionsOthers.Add(StringResources.ReadString(8356), Holder27.CreateAuxFunctionB());
            functionsOthers.Add(StringResources.ReadString(12253), StaticHolder0152.CreateAuxFunctionC());
            // Channels are keyed 1 to _NbChannel. For an existing channel, the indexer assignment
            // overwrites matching codes instead of throwing as Add would.
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                if (functions.ContainsKey(i))
                {
                    foreach (var func in functionsOthers)
                    {
                        functions[i][func.Key] = func.Value;
                    }
                }
                else
                    functions.Add(i, SingletonHolder0883.CopyFunctionMap(functionsOthers));
            }
            return functions;
        }

        /// <summary>
        /// Copies each recognised code of a G908 block into the function's Parameters under the
        /// same key, parsed as int, and flags the code element. Keys it does not recognise are left
        /// untouched and unflagged. The cast throws if the decoder map routes another function type
        /// here.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodes, ProgramContext _ProgramContext)
        {
            G908_PP_BASE_ASIA_CoolantManagement lFunction = (G908_PP_BASE_ASIA_CoolantManagement)_Function;
            foreach (var element in _FunctionCodes)
            {
                // Only the first element of each code's list is read. First() throws when a list
                // is empty, and repeated occurrences of the same code beyond the first are not
                // flagged here.
                if (element.Key == StringResources.ReadString(4852))
                {
                    lFunction.Parameters[StringResources.ReadString(4852)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9086))
                {
                    lFunction.Parameters[StringResources.ReadString(9086)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(7801))
                {
                    lFunction.Parameters[StringResources.ReadString(7801)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9092))
                {
                    lFunction.Parameters[StringResources.ReadString(9092)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9095))
                {
                    lFunction.Parameters[StringResources.ReadString(9095)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9614))
                {
                    lFunction.Parameters[StringResources.ReadString(9614)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9101))
                {
                    lFunction.Parameters[StringResources.ReadString(9101)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(9003))
                {
                    lFunction.Parameters[StringResources.ReadString(9003)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(1480))
                {
                    lFunction.Parameters[StringResources.ReadString(1480)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(8329))
                {
                    lFunction.Parameters[StringResources.ReadString(8329)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(8332))
                {
                    lFunction.Parameters[StringResources.ReadString(8332)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the G908 decoder but recognises only two keys. The second
        /// key is parsed as double here, whereas the G908 decoder parses the same key as int.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodes, ProgramContext _ProgramContext)
        {
            G923_PP_BASE_BasicExtractor_Management lFunction = (G923_PP_BASE_BasicExtractor_Management)_Function;
            foreach (var element in _FunctionCodes)
            {
                if (element.Key == StringResources.ReadString(9086))
                {
                    lFunction.Parameters[StringResources.ReadString(9086)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(8329))
                {
                    // Parsing this key as double keeps a fractional value that an int parameter
                    // would not hold.
                    lFunction.Parameters[StringResources.ReadString(8329)] = GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
            }
        }

        /// <summary>
        /// Follows the same pattern for G945 blocks. Two keys are parsed as int and one as double,
        /// and only the first element of each list is used and flagged.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodes, ProgramContext _ProgramContext)
        {
            G945_PP_DT_CleaningBackSpindleManagement lFunction = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
            foreach (var element in _FunctionCodes)
            {
                if (element.Key == StringResources.ReadString(4852))
                {
                    lFunction.Parameters[StringResources.ReadString(4852)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(4855))
                {
                    lFunction.Parameters[StringResources.ReadString(4855)] = GetFunctionParameter<int>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
                else if (element.Key == StringResources.ReadString(2876))
                {
                    // This key is the one G945 parameter parsed as double; the other two are ints.
                    lFunction.Parameters[StringResources.ReadString(2876)] = GetFunctionParameter<double>(element.Key, ParameterValueWrapper.Wrap(element.Value.First()));
                    BothHolder63.SetFlag(element.Value.First(), true);
                }
            }
        }
    }
}
