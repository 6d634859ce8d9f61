/*
 * Configures a two-channel Swiss-machine ISO language by overriding four hooks of its base class,
 * each of which calls the base version first and then extends what it returns.
 * InitProgramVariables loads a table of machine variables from embedded data, divides some of them
 * by a unit factor, and then adds two channel instructions. The two function-map hooks add
 * auxiliary and main functions to per-channel maps, keyed by strings from the resource table. The
 * decoder hook maps function types to the private Decode methods below, and each decoder walks the
 * parsed parameter map, converts the first value of each recognised key to an int or double, and
 * flags that code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano7
{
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
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
    using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
    using global::TISIS.ExtendedOption.Data;

    /// <summary>
    /// SwissNano7 language ISO
    /// </summary>
    public class SwissNano7ISO : TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>
        /// Première entrée des variables machine dans la table embarquée
        /// </summary>
        private const int FirstMachineVariableEntry = 40788;

        /// <summary>
        /// Taille d'une entrée de variable machine dans la table embarquée
        /// </summary>
        private const int MachineVariableEntrySize = 16;

        /// <summary>
        /// Indique, pour chaque variable machine, si sa valeur est divisée par le facteur d'unité
        /// </summary>
        private static readonly bool[] UnitDependentMachineVariables =
        {
            false, false, false, false, false, true, true, true,
            true, true, true, true, false, true, false, true,
            false, true, false, false, true, true, true, true,
            true, false, false, false, false, false, true, false,
            false, false, false, true, true, true, true, true,
            true, true, true, true, true, true, false, true,
            true, false, false, false, false, false, false, false,
            true, true, true, false, true, true, true, true,
            true, true, true, false, true, true, true, true,
        };

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux</param>
        /// <param name="_Features">Features</param>
        public SwissNano7ISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialisation des variables programme
        /// </summary>
        /// <param name="_Variables">Variables programme</param>
        /// <param name="_Unit">Unité</param>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // Base initialisation runs before this class writes its own machine variables and
            // instructions into the same settings.
            base.InitProgramVariables(_Variables, _Unit);

            // The unit divisor defaults to a double read from embedded data at 40768, and the
            // check below may replace it.
            var mul = EmbeddedDataReader.ReadDouble(40768);
            // When the integer value of _Unit equals the int stored at 40776, the divisor at 40780
            // is used instead. Any other unit keeps the default.
            if ((int)_Unit == EmbeddedDataReader.ReadInt32(40776))
            {
                mul = EmbeddedDataReader.ReadDouble(40780);
            }

            // There is one pass per flag, so the flag array's length sets how many table entries
            // are read. It holds 72 entries in nine rows of eight, and a new table entry needs a
            // matching flag.
            for (int index = 0; index < UnitDependentMachineVariables.Length; index++)
            {
                // Entries are 16 bytes apart. Index 0 starts at 40788, index 5 at 40788 + 5 * 16 =
                // 40868, and the last, index 71, at 41924, so the table ends at byte 41939, just
                // before the reads at 41940 below.
                int entry = FirstMachineVariableEntry + (index * MachineVariableEntrySize);
                // Each entry holds an int at offset 0, an int at offset 4 and a double at offset
                // 8. This reads the double, for example at 40876 for index 5.
                double value = EmbeddedDataReader.ReadDouble(entry + 8);
                // Only flagged entries are scaled. Index 5 is flagged true, so its value is
                // divided by mul, while index 0 is stored exactly as read.
                if (UnitDependentMachineVariables[index])
                {
                    // This is double division, so a zero divisor gives infinity or NaN rather than
                    // an exception.
                    value = value / mul;
                }

                // Stores the variable under the int at offset 0, in the settings obtained from
                // _Variables, with a value built from the int at offset 4 and the double, scaled
                // or not.
                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.ReadInt32(entry), InstanceHolder0511.CreateValue(EmbeddedDataReader.ReadInt32(entry + 4), value));
            }

            // Adds an instruction on the channel variable of _Variables, built from three ints and
            // a double at 41940 to 41952 plus a string resource. The next call repeats this with
            // the block 20 bytes later, at 41960 to 41972, and the same string.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(41940)), EmbeddedDataReader.ReadInt32(41944), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(41948), EmbeddedDataReader.ReadDouble(41952), StringResources.ReadString(12260)));
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(41960)), EmbeddedDataReader.ReadInt32(41964), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(41968), EmbeddedDataReader.ReadDouble(41972), StringResources.ReadString(12260)));
        }

        /// <summary>
        /// Permet de définir les fonctions supplémentaires dans les codes auxiliaires
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux</param>
        /// <param name="_Features">Features actifs</param>
        /// <returns>Les fonctions supplémentaires à utiliser</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base map is keyed by channel number and is extended in place and returned, so
            // channels the base already filled gain the functions added below.
            var lResult = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // The map is built once and then applied to every channel in the loop. New channels
            // get an entry made by CopyFunctionMap, while existing channels receive the function
            // objects held in this map directly.
            var list = new Dictionary<string, IInterpretableFunction>();
            // The feature check on _Features only chooses which factory builds the functions for
            // these three keys. The keys are the same in both branches.
            if (SelfInstanceHolder050.HasFeature(_Features))
            {
                list.Add(StringResources.ReadString(11162), SingletonHolder28.CreateEnabledFunction());
                list.Add(StringResources.ReadString(11169), SingletonHolder28.CreateEnabledFunction());
                list.Add(StringResources.ReadString(11176), SingletonHolder28.CreateEnabledFunction());
            }
            else
            {
                list.Add(StringResources.ReadString(11162), TokenHolder57.CreateAlternateMAuxFunction());
                list.Add(StringResources.ReadString(11169), TokenHolder57.CreateAlternateMAuxFunction());
                list.Add(StringResources.ReadString(11176), TokenHolder57.CreateAlternateMAuxFunction());
            }

            // These nine entries, one spindle function followed by alternating coolant and air
            // functions, do not depend on any feature or option.
            list.Add(StringResources.ReadString(11071), SingletonHolder0275.CreateSpindleFunction());
            list.Add(StringResources.ReadString(8796), SingletonHolder0612.CreateCoolantFunction());
            list.Add(StringResources.ReadString(8803), SelfHolder0332.CreateAirFunction());
            list.Add(StringResources.ReadString(8817), SingletonHolder0612.CreateCoolantFunction());
            list.Add(StringResources.ReadString(8824), SelfHolder0332.CreateAirFunction());
            list.Add(StringResources.ReadString(8838), SingletonHolder0612.CreateCoolantFunction());
            list.Add(StringResources.ReadString(8847), SelfHolder0332.CreateAirFunction());
            list.Add(StringResources.ReadString(8946), SingletonHolder0612.CreateCoolantFunction());
            list.Add(StringResources.ReadString(8955), SelfHolder0332.CreateAirFunction());

            // The start channel and the step come from embedded data. The loop covers channels up
            // to and including _NbChannel and ends only if the step is positive, and when the
            // start is above _NbChannel nothing is added.
            for (int channel = EmbeddedDataReader.ReadInt32(41980); channel <= _NbChannel; channel = channel + EmbeddedDataReader.ReadInt32(41984))
            {
                // A channel missing from the base map gets a new entry built from the list.
                // Otherwise the list's functions are merged into the existing map one by one.
                if (!lResult.ContainsKey(channel))
                {
                    lResult.Add(channel, SingletonHolder0883.CopyFunctionMap(list));
                }
                else
                {
                    foreach (var operation in list)
                    {
                        // Dictionary.Add throws ArgumentException when the base already mapped one
                        // of these keys for this channel, so these keys must not overlap the
                        // base's keys for that channel.
                        lResult[channel].Add(operation.Key, operation.Value);
                    }
                }
            }

            return lResult;
        }

        /// <summary>
        /// Permet de définir les fonctions supplémentaires dans les codes auxiliaires
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux</param>
        /// <returns>Les fonctions supplémentaires à utiliser</returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Follows the same pattern as the auxiliary hook, but channels are looked up with the
            // indexer. The base map must therefore already hold every channel used below, or a
            // KeyNotFoundException is thrown.
            var lResult = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Create additional functions list
            var list1 = new Dictionary<string, IInterpretableFunction>();
            // list1 goes to one channel, list2 to every channel in a range, and list3 to another
            // single channel. All three channel numbers come from embedded data.
            var list2 = new Dictionary<string, IInterpretableFunction>();
            var list3 = new Dictionary<string, IInterpretableFunction>();
            // The extended-option check decides only which function backs key 12740. The other
            // entries don't depend on it.
            if (EnumOptionChecker.HasExtendedOption(SingletonHolder0575.GetExtendedOptions(), (EnumExtendedOption)EmbeddedDataReader.ReadInt32(41988)))
            {
                list1.Add(StringResources.ReadString(12740), InstanceHolder0222.CreateExtendedOptionFunction());
            }
            else
            {
                list1.Add(StringResources.ReadString(12740), SelfInstanceHolder003.CreateStandardOptionFunction());
            }

            // The additions are interleaved across the three lists, so each list's contents are
            // found by the variable name, not by position.
            list1.Add(StringResources.ReadString(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            list2.Add(StringResources.ReadString(12318), InstanceHolder0513.CreateSpecialFunction());
            list3.Add(StringResources.ReadString(12218), SingletonHolder1053.CreateSpindleSetFunction());
            list2.Add(StringResources.ReadString(12225), SingletonHolder0545.CreateChannelSyncFunction());
            list2.Add(StringResources.ReadString(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            list3.Add(StringResources.ReadString(11893), InstanceHolder93.CreateProbeFunction());
            list3.Add(StringResources.ReadString(12591), InstanceHolder735.CreateClampFunction());
            list3.Add(StringResources.ReadString(12598), InstanceHolder0656.CreateAxisFunction());
            list2.Add(StringResources.ReadString(12246), SingletonHolder1016.CreateSpindleLoadFunction());

            // list1 is added only to the channel whose number is stored at 41992.
            foreach (var operation in list1)
            {
                lResult[EmbeddedDataReader.ReadInt32(41992)].Add(operation.Key, operation.Value);
            }

            // Uses the same ranged loop as the auxiliary hook, with the start at 41996 and the
            // step at 42000. Every channel in range receives the same function instances from
            // list2.
            for (int channel = EmbeddedDataReader.ReadInt32(41996); channel <= _NbChannel; channel = channel + EmbeddedDataReader.ReadInt32(42000))
            {
                foreach (var operation in list2)
                {
                    lResult[channel].Add(operation.Key, operation.Value);
                }
            }

            foreach (var operation in list3)
            {
                // list3 is added only to the channel number stored at 42004. If that channel also
                // received list1 or list2, the keys must still differ, because Add rejects
                // duplicates.
                lResult[EmbeddedDataReader.ReadInt32(42004)].Add(operation.Key, operation.Value);
            }

            return lResult;
        }

        /// <summary>
        /// Permet de définir les décodeurs de paramètres spécifiques au langage
        /// </summary>
        /// <returns>Les décodeurs par type de fonction</returns>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Decoders are keyed by function type, and the type of an interpreted function selects
            // which method fills its parameters.
            var lResult = base.GetLanguageSpecificFunctionDecoders();

            // Each registration pairs one function type with a delegate to the decoder that casts
            // to that type, so the delegate and the type must stay matched.
            InstanceHolder1186.RegisterDecoder(lResult, typeof(G700_PP_DecenteredMovementPolygoningXYZC), new ISOLanguageBase.FunctionDecoder(DecodeG700Function));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(VariableInitializationPart), new ISOLanguageBase.FunctionDecoder(DecodeG800Function));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(ToolIndexing), new ISOLanguageBase.FunctionDecoder(DecodeToolIndexingFunction));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(CounterSpindleWorkingGangSwissnanoMachine), new ISOLanguageBase.FunctionDecoder(DecodeG904Function));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(G908_PP_SwissNano_CoolantManagement), new ISOLanguageBase.FunctionDecoder(DecodeG908Function));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(G923_PP_BASE_BasicExtractor_Management), new ISOLanguageBase.FunctionDecoder(DecodeG923Function));
            InstanceHolder1186.RegisterDecoder(lResult, typeof(G945_PP_SwissNano_CleaningBackSpindleManagement), new ISOLanguageBase.FunctionDecoder(DecodeG945Function));

            return lResult;
        }

        /// <summary>
        /// Décodage des paramètres de l'indexation d'outil
        /// </summary>
        /// <param name="_Program">Fonction à renseigner</param>
        /// <param name="_ChainValues">Paramètres lus</param>
        /// <param name="_Context">Contexte programme</param>
        private void DecodeToolIndexingFunction(IInterpretableFunction _Program, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ChainValues, ProgramContext _Context)
        {
            // The cast assumes the function was created as ToolIndexing. Any other type throws
            // InvalidCastException.
            ToolIndexing program = (ToolIndexing)_Program;

            // Each parsed key is compared against the four keys in else-if order, and unrecognised
            // keys are ignored. Only the first element of a value list is read, and an empty list
            // makes First() throw.
            foreach (var prog in _ChainValues)
            {
                if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(1480)))
                {
                    // The value is converted to int through GetFunctionParameter under the same
                    // key. Its element is then flagged with true when the int at 42008 is
                    // non-zero.
                    InstanceHolder1059.AddIntParameter(program, this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42008) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9000)))
                {
                    SingletonHolder0283.AddIntFallback(program, this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42012) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4852)))
                {
                    InstanceHolder825.AddToolIndex(program, this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42016) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(8338)))
                {
                    // This is the only parameter of this function read as a double. The other
                    // three keys are read as ints.
                    DoubleParameterAdder.AddDoubleParameter(program, this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42020) != 0);
                }
            }

            // Control parameters
            if (!SelfHolder0052.Negate(EnumerableFirstHelper.HasAnyElement(program)))
            {
                // The int default for key 1480 comes from CreateDefaultToolSet, like the next two
                // defaults.
                InstanceHolder1059.AddIntParameter(program, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(1480)));
            }

            if (!SelfHolder0052.Negate(SingletonHolder0133.HasIntElement(program)))
            {
                SingletonHolder0283.AddIntFallback(program, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder1129.HasFallbackElement(program)))
            {
                InstanceHolder825.AddToolIndex(program, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }

            if (!SelfHolder0052.Negate(DoubleElementFinder.HasDoubleElement(program)))
            {
                // This default comes from CreateDefaultValue, matching the double type used for
                // key 8338 at 245.
                DoubleParameterAdder.AddDoubleParameter(program, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
        }

        /// <summary>
        /// Décodage des paramètres du G700
        /// </summary>
        /// <param name="_Program">Fonction à renseigner</param>
        /// <param name="_ChainValues">Paramètres lus</param>
        /// <param name="_Context">Contexte programme</param>
        private void DecodeG700Function(IInterpretableFunction _Program, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ChainValues, ProgramContext _Context)
        {
            // G700 parameters are stored by name on the cycle view returned by DateRange.AsCycle,
            // and each name is the same resource key that was matched.
            G700_PP_DecenteredMovementPolygoningXYZC program = (G700_PP_DecenteredMovementPolygoningXYZC)_Program;

            // Keys 4852, 2876, 8338, 2879 and 3165 are read as double, and keys 4855, 9000, 9089
            // and 1480 as int. Unlike tool indexing there are no defaults, so nothing is written
            // for an absent key.
            foreach (var prog in _ChainValues)
            {
                if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(4852), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    // Each branch takes its flag from its own 4-byte slot, from 42024 for the
                    // first key to 42056 for the ninth.
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42024) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(4855), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42028) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(2876), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42032) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9000)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9000), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42036) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9089)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9089), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42040) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(8338)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(8338), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42044) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(1480)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(1480), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42048) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(2879)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(2879), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42052) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(3165)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(3165), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42056) != 0);
                }
            }
        }

        /// <summary>
        /// Décodage des paramètres du G908
        /// </summary>
        /// <param name="_Program">Fonction à renseigner</param>
        /// <param name="_ChainValues">Paramètres lus</param>
        /// <param name="_Context">Contexte programme</param>
        private void DecodeG908Function(IInterpretableFunction _Program, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ChainValues, ProgramContext _Context)
        {
            // All eleven G908 parameters are read as int, including key 4852, which G700 reads as
            // a double.
            G908_PP_SwissNano_CoolantManagement program = (G908_PP_SwissNano_CoolantManagement)_Program;

            // The flags come from 42060 to 42100, one 4-byte slot per key in chain order.
            foreach (var prog in _ChainValues)
            {
                if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(4852), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42060) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9086)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9086), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42064) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(7801)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(7801), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42068) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9092)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9092), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42072) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9095)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9095), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42076) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9614)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9614), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42080) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9101)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9101), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42084) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9003)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9003), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42088) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(1480)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(1480), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42092) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(8329)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(8329), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42096) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(8332)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(8332), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42100) != 0);
                }
            }
        }

        /// <summary>
        /// Décodage des paramètres du G923
        /// </summary>
        /// <param name="_Program">Fonction à renseigner</param>
        /// <param name="_ChainValues">Paramètres lus</param>
        /// <param name="_Context">Contexte programme</param>
        private void DecodeG923Function(IInterpretableFunction _Program, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ChainValues, ProgramContext _Context)
        {
            // Only two keys are handled. Key 8329 is read as a double here but as an int in G908.
            G923_PP_BASE_BasicExtractor_Management program = (G923_PP_BASE_BasicExtractor_Management)_Program;

            foreach (var prog in _ChainValues)
            {
                if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(9086)))
                {
                    // The flags come from 42104 and 42108.
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(9086), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42104) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(8329)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(8329), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42108) != 0);
                }
            }
        }

        /// <summary>
        /// Décodage des paramètres du G945
        /// </summary>
        /// <param name="_Program">Fonction à renseigner</param>
        /// <param name="_ChainValues">Paramètres lus</param>
        /// <param name="_Context">Contexte programme</param>
        private void DecodeG945Function(IInterpretableFunction _Program, IDictionary<string, List<SyntaxAnalyserCodeElement>> _ChainValues, ProgramContext _Context)
        {
            // G945 handles the same three keys as the first three G700 branches, but reads key
            // 4852 as int where G700 reads it as double.
            G945_PP_SwissNano_CleaningBackSpindleManagement program = (G945_PP_SwissNano_CleaningBackSpindleManagement)_Program;

            foreach (var prog in _ChainValues)
            {
                if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(4852), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    // The flags come from 42112, 42116 and 42120, one per key in chain order.
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42112) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(4855), this.GetFunctionParameter<int>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42116) != 0);
                }
                else if (InstanceHolder992.AreEqual(prog.Key, StringResources.ReadString(2876)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(program), StringResources.ReadString(2876), this.GetFunctionParameter<double>(prog.Key, ParameterValueWrapper.Wrap(prog.Value.First())));
                    BothHolder63.SetFlag(prog.Value.First(), EmbeddedDataReader.ReadInt32(42120) != 0);
                }
            }
        }
    }
}
