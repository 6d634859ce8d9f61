/*
 * Sets up a two-channel machine language by extending what its base class provides: it seeds
 * program variables from embedded data, registers extra M and G functions per channel, and maps
 * several function types to parameter decoders. Each override calls the base first and then adds
 * to the object the base returned, so the base results must already hold the channel keys used
 * here and must not hold any of the added keys. The decoders share one pattern. Each casts the
 * function, walks the parameter dictionary and matches each key by name. It stores the first code
 * element's value and flags that element from an embedded int. The embedded offsets read here form
 * one contiguous run: the variable records end exactly where the instruction records start, and
 * the G908 flag ints run straight into those used by G923 and G945.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Singletons;

using Obnotec.ISIS.ISOAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano
{
    /// <summary>
    /// Langage ISO
    /// </summary>
    public partial class SwissNanoV2ISO : TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>
        /// Position of the first initial variable entry in the embedded data.
        /// </summary>
        private const int InitialVariablesDataOffset = 38188;

        /// <summary>
        /// Size of one initial variable entry (index, type, value) in the embedded data.
        /// </summary>
        private const int InitialVariableEntrySize = 16;

        /// <summary>
        /// Tells, for each initial variable, whether its value depends on the unit.
        /// </summary>
        private static readonly bool[] ScaledInitialVariables =
        {
            false, false, false, false, false, true, true, true, true, true,
            true, true, false, true, false, true, false, true, false, false,
            true, true, true, true, true, false, false, false, false, false,
            true, false, false, false, false, true, true, true, true, true,
            true, true, true, true, true, true, false, true, true, false,
            false, false, false, false, true, true, true, false, true, true,
            true, true, true, true, true, false, true, true, false, true
        };

        /// <summary>
        /// Default constructor
        /// </summary>
        public SwissNanoV2ISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialisation des variables
        /// </summary>
        /// <param name="_Variables">Table des variables</param>
        /// <param name="_Unit">Unité</param>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base initialization runs before the embedded entries are applied, so whatever it
            // places in _Variables is already there when the loop and the two added instructions
            // below use it.
            base.InitProgramVariables(_Variables, _Unit);

            #region Initialisation de la table des variables

            // The divisor for flagged entries is the double at offset 38168, and it stays in use
            // for any unit other than INCH.
            double lInch2MM = EmbeddedDataReader.GetDouble(38168);

            if (_Unit == EnumUnit.INCH)
            {
                // For INCH the divisor becomes the double at 38180 instead, so one stored table
                // gives unit-dependent results; the choice is made once, before the loop.
                lInch2MM = EmbeddedDataReader.GetDouble(38180);
            }

            // One pass per flag in ScaledInitialVariables (70 flags), so the flag table's length
            // alone decides how many embedded records are read; adding a variable means extending
            // both the table and the embedded data.
            for (int lIndex = 0; lIndex < ScaledInitialVariables.Length; lIndex++)
            {
                // Records are fixed 16-byte blocks: int index at +0, int type at +4, double value
                // at +8. Example: lIndex 2 gives 38188 + 2 * 16 = 38220, with its value read at
                // 38228; the last record, lIndex 69, starts at 39292 and ends at 39308, the first
                // offset read after the loop.
                int lOffset = InitialVariablesDataOffset + lIndex * InitialVariableEntrySize;
                double lValue = EmbeddedDataReader.GetDouble(lOffset + 8);

                // Only flagged records are divided; unflagged ones keep their stored value
                // whatever the unit.
                if (ScaledInitialVariables[lIndex])
                {
                    // Dividing by the divisor chosen above is the only unit handling a value gets
                    // before it is stored.
                    lValue /= lInch2MM;
                }

                // The record's index at +0 selects the variable, and its type at +4 is combined
                // with the possibly divided value to build what is stored.
                InstanceHolder294.SetVariable(SingletonHolder95.GetVariableSettings(_Variables), EmbeddedDataReader.GetInt(lOffset), InstanceHolder0511.CreateValue(EmbeddedDataReader.GetInt(lOffset + 4), lValue));
            }

            // Adds an instruction from a 20-byte record at 39308: an int wrapped with the channel
            // variable, an int at +4, then a call built from an int at +8, a double at +12 and a
            // message text.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(39308)), EmbeddedDataReader.GetInt(39312), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(39316), EmbeddedDataReader.GetDouble(39320), StringResources.GetMessage(12260)));
            // Same record layout as the line above, shifted by 20 bytes to 39328. It ends at
            // 39348, the first offset read by the M-function method, and it reuses the same
            // message text.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(39328)), EmbeddedDataReader.GetInt(39332), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(39336), EmbeddedDataReader.GetDouble(39340), StringResources.GetMessage(12260)));

            #endregion
        }
        /// <summary>
        /// Gets the m aux functions.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Starts from the base map keyed by channel number; the generic entries built below
            // are merged into it rather than replacing it.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> lMFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Liste des M génériques
            Dictionary<string, IInterpretableFunction> lGenericMFunctions = InstanceHolder1173.CreateFunctionDictionary();

            // The feature check only decides which kind of function backs the three keys below;
            // the keys are identical in both branches.
            if (SelfInstanceHolder050.HasFeature(_Features))
            {
                lGenericMFunctions.Add(StringResources.GetMessage(11162), SingletonHolder28.CreateEnabledFunction());
                lGenericMFunctions.Add(StringResources.GetMessage(11169), SingletonHolder28.CreateEnabledFunction());
                lGenericMFunctions.Add(StringResources.GetMessage(11176), SingletonHolder28.CreateEnabledFunction());
            }
            else
            {
                lGenericMFunctions.Add(StringResources.GetMessage(11162), TokenHolder57.CreateAlternateMAuxFunction());
                lGenericMFunctions.Add(StringResources.GetMessage(11169), TokenHolder57.CreateAlternateMAuxFunction());
                lGenericMFunctions.Add(StringResources.GetMessage(11176), TokenHolder57.CreateAlternateMAuxFunction());
            }
            // The remaining generic entries are added whatever the features; coolant and air
            // functions alternate across four key pairs.
            lGenericMFunctions.Add(StringResources.GetMessage(11071), SingletonHolder0275.CreateSpindleFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8796), SingletonHolder0612.CreateCoolantFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8803), SelfHolder0332.CreateAirFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8817), SingletonHolder0612.CreateCoolantFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8824), SelfHolder0332.CreateAirFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8838), SingletonHolder0612.CreateCoolantFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8847), SelfHolder0332.CreateAirFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8946), SingletonHolder0612.CreateCoolantFunction());
            lGenericMFunctions.Add(StringResources.GetMessage(8955), SelfHolder0332.CreateAirFunction());

            // Channels are visited from the int at 39348 in steps of the int at 39352, up to and
            // including _NbChannel; a channel off that sequence gets no generic M functions.
            for (int lInd = EmbeddedDataReader.GetInt(39348); lInd <= _NbChannel; lInd += EmbeddedDataReader.GetInt(39352))
            {
                // A channel missing from the base map gets its own map built by CopyFunctionMap
                // from the generic entries.
                if (!lMFunctions.ContainsKey(lInd))
                {
                    lMFunctions[lInd] = SingletonHolder0883.CopyFunctionMap(lGenericMFunctions);
                }
                else
                {
                    // A channel the base already has is extended entry by entry. Dictionary.Add
                    // throws ArgumentException if the base already holds one of these keys. The
                    // function objects added here are the ones held by lGenericMFunctions, so
                    // every channel merged this way shares them.
                    foreach (KeyValuePair<string, IInterpretableFunction> lPair in lGenericMFunctions)
                    {
                        lMFunctions[lInd].Add(lPair.Key, lPair.Value);
                    }
                }
            }

            // The returned map is the base's own dictionary, changed in place.
            return lMFunctions;
        }

        /// <summary>
        /// Gets the g main functions.
        /// </summary>
        /// <param name="_NbChannel">The _ nb channel.</param>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Unlike the M method, nothing here creates a channel key, so every channel number
            // used below must already exist in the base map, or the indexer throws
            // KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> lGLocalFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Liste des G génériques
            Dictionary<string, IInterpretableFunction> lGenericGlobalFunctions = InstanceHolder1173.CreateFunctionDictionary();
            // Three groups decide placement: global entries go to one channel, per-channel entries
            // to every channel of a stepped range, and gang entries to one channel.
            Dictionary<string, IInterpretableFunction> lGenericFunctionsPerChannelFunctions = InstanceHolder1173.CreateFunctionDictionary();
            Dictionary<string, IInterpretableFunction> lGenericMultipleFunctionsPerGang = InstanceHolder1173.CreateFunctionDictionary();

            lGenericGlobalFunctions.Add(StringResources.GetMessage(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            lGenericFunctionsPerChannelFunctions.Add(StringResources.GetMessage(12318), InstanceHolder0513.CreateSpecialFunction());
            lGenericMultipleFunctionsPerGang.Add(StringResources.GetMessage(12218), SingletonHolder1053.CreateSpindleSetFunction());
            lGenericFunctionsPerChannelFunctions.Add(StringResources.GetMessage(12225), SingletonHolder0545.CreateChannelSyncFunction());
            lGenericFunctionsPerChannelFunctions.Add(StringResources.GetMessage(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            lGenericMultipleFunctionsPerGang.Add(StringResources.GetMessage(11893), InstanceHolder93.CreateProbeFunction());
            lGenericMultipleFunctionsPerGang.Add(StringResources.GetMessage(12591), InstanceHolder735.CreateClampFunction());
            lGenericMultipleFunctionsPerGang.Add(StringResources.GetMessage(12598), InstanceHolder0656.CreateAxisFunction());
            lGenericFunctionsPerChannelFunctions.Add(StringResources.GetMessage(12246), SingletonHolder1016.CreateSpindleLoadFunction());

            foreach (KeyValuePair<string, IInterpretableFunction> lPair in lGenericGlobalFunctions)
            {
                // Every global entry goes to the single channel numbered by the int at 39356.
                lGLocalFunctions[EmbeddedDataReader.GetInt(39356)].Add(lPair.Key, lPair.Value);
            }

            // Same stepped walk as for M functions, with its own start at 39360 and step at 39364;
            // each visited channel receives the same function objects, and a key already present
            // throws ArgumentException.
            for (int lInd = EmbeddedDataReader.GetInt(39360); lInd <= _NbChannel; lInd += EmbeddedDataReader.GetInt(39364))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> lPair in lGenericFunctionsPerChannelFunctions)
                {
                    lGLocalFunctions[lInd].Add(lPair.Key, lPair.Value);
                }
            }

            foreach (KeyValuePair<string, IInterpretableFunction> lPair in lGenericMultipleFunctionsPerGang)
            {
                // Gang entries go to the channel numbered by the int at 39368; if that is a
                // channel the loop or the global step already filled, the keys of all those groups
                // must stay distinct for Add to succeed.
                lGLocalFunctions[EmbeddedDataReader.GetInt(39368)].Add(lPair.Key, lPair.Value);
            }

            // As with the M functions, the base map is returned after being changed in place.
            return lGLocalFunctions;
        }

        /// <summary>
        /// Gets the language specific function decoders.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Extends the base decoder table, which is keyed by the function's type; Add throws
            // ArgumentException if the base already registered one of these types, so each type
            // has exactly one decoder.
            Dictionary<Type, FunctionDecoder> lFuncDecoders = base.GetLanguageSpecificFunctionDecoders();

            // Ajout de fonctions (étendues)
            lFuncDecoders.Add(typeof(VariableInitializationPart), DecodeG800Function);
            lFuncDecoders.Add(typeof(ToolIndexing), DecodeG451Function);
            lFuncDecoders.Add(typeof(CounterSpindleWorkingGangSwissnanoMachine), DecodeG904Function);
            lFuncDecoders.Add(typeof(G908_PP_SwissNano_CoolantManagement), DecodeG908Function);
            lFuncDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            lFuncDecoders.Add(typeof(G945_PP_SwissNano_CleaningBackSpindleManagement), DecodeG945Function);

            return lFuncDecoders;
        }

        /// <summary>
        /// Decodes the G451 Function.
        /// </summary>
        /// <param name="_IsoFunction">The iso function.</param>
        /// <param name="_FunctionParameters">The function parameters.</param>
        /// <param name="_ProgramContext">The program context.</param>
        private void DecodeG451Function(IInterpretableFunction _IsoFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException for any other function type, so it depends on
            // the ToolIndexing key registered for this decoder.
            ToolIndexing lIsoMachineFunc = (ToolIndexing)_IsoFunction;

            // Each key is compared with four names; keys matching none are skipped. For a match
            // only the first code element is read, so an empty list makes First throw
            // InvalidOperationException.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementTuple in _FunctionParameters)
            {
                if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(1480)))
                {
                    InstanceHolder1059.AddIntParameter(lIsoMachineFunc, GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    // The element is flagged with whether the int at 39372 is non-zero; the four
                    // parameters use their own ints 4 bytes apart, from 39372 to 39384.
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39372) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(9000)))
                {
                    SingletonHolder0283.AddIntFallback(lIsoMachineFunc, GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39376) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(4852)))
                {
                    InstanceHolder825.AddToolIndex(lIsoMachineFunc, GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39380) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(8338)))
                {
                    DoubleParameterAdder.AddDoubleParameter(lIsoMachineFunc, GetFunctionParameter<double>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39384) != 0);
                }
            }

            // After the explicit parameters, each of the four slots is checked in the same order
            // and, depending on its check passed through Negate, filled with a default built from
            // the same parameter name.
            if (!SelfHolder0052.Negate(EnumerableFirstHelper.HasAnyElement(lIsoMachineFunc)))
            {
                InstanceHolder1059.AddIntParameter(lIsoMachineFunc, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480)));
            }

            if (!SelfHolder0052.Negate(SingletonHolder0133.HasIntElement(lIsoMachineFunc)))
            {
                SingletonHolder0283.AddIntFallback(lIsoMachineFunc, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
            }

            if (!SelfHolder0052.Negate(InstanceHolder1129.HasFallbackElement(lIsoMachineFunc)))
            {
                InstanceHolder825.AddToolIndex(lIsoMachineFunc, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852)));
            }

            if (!SelfHolder0052.Negate(DoubleElementFinder.HasDoubleElement(lIsoMachineFunc)))
            {
                // This last default comes from CreateDefaultValue rather than
                // CreateDefaultToolSet, in line with this name being read as a double above.
                DoubleParameterAdder.AddDoubleParameter(lIsoMachineFunc, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338)));
            }
        }

        /// <summary>
        /// Decodes the G908 Function.
        /// </summary>
        /// <param name="_IsoFunction">The iso function.</param>
        /// <param name="_FunctionParameters">The function parameters.</param>
        /// <param name="_ProgramContext">The program context.</param>
        private void DecodeG908Function(IInterpretableFunction _IsoFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            G908_PP_SwissNano_CoolantManagement lIsoMachineFunc = (G908_PP_SwissNano_CoolantManagement)_IsoFunction;

            // A name's position in this array also picks its flag offset below, so reordering or
            // inserting names changes which embedded int flags each parameter. The literals "Wait"
            // and "WaitPos" are the same ones G923 matches.
            string[] lParameterNames =
            {
                StringResources.GetMessage(4852),
                "Wait",
                StringResources.GetMessage(7801),
                StringResources.GetMessage(9092),
                StringResources.GetMessage(9095),
                StringResources.GetMessage(9614),
                StringResources.GetMessage(9101),
                StringResources.GetMessage(9003),
                StringResources.GetMessage(1480),
                "WaitPos",
                StringResources.GetMessage(8332)
            };

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementTuple in _FunctionParameters)
            {
                // A linear scan of the names for each parameter key; keys matching no name are
                // ignored, and missing parameters get no default here.
                for (int lIndex = 0; lIndex < lParameterNames.Length; lIndex++)
                {
                    if (InstanceHolder992.AreEqual(lElementTuple.Key, lParameterNames[lIndex]))
                    {
                        // Every G908 parameter is read as an int here, except WaitPos, which is
                        // read as a double as in G923.
                        if (lParameterNames[lIndex] == "WaitPos")
                        {
                            ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), lParameterNames[lIndex], GetFunctionParameter<double>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                        }
                        else
                        {
                            ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), lParameterNames[lIndex], GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                        }
                        // The flag offset is 39388 + 4 * lIndex. Example: "WaitPos" at index 9
                        // reads 39424. The last name, index 10, reads 39428, just before the 39432
                        // that G923 uses.
                        BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39388 + 4 * lIndex) != 0);
                        // Stops at the first matching name, so each key is stored and flagged only
                        // once.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Decodes the G923 Function.
        /// </summary>
        /// <param name="_IsoFunction">The iso function.</param>
        /// <param name="_FunctionParameters">The function parameters.</param>
        /// <param name="_ProgramContext">The program context.</param>
        private void DecodeG923Function(IInterpretableFunction _IsoFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            G923_PP_BASE_BasicExtractor_Management lIsoMachineFunc = (G923_PP_BASE_BasicExtractor_Management)_IsoFunction;

            // Only "Wait" (read as int) and "WaitPos" (read as double) are taken; other keys are
            // ignored, and neither gets a default when absent.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementTuple in _FunctionParameters)
            {
                if (InstanceHolder992.AreEqual(lElementTuple.Key, "Wait"))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), "Wait", GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    // The two flags come from consecutive ints, 39432 for "Wait" and 39436 for
                    // "WaitPos".
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39432) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, "WaitPos"))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), "WaitPos", GetFunctionParameter<double>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39436) != 0);
                }
            }
        }

        /// <summary>
        /// Decodes the G945 Function.
        /// </summary>
        /// <param name="_IsoFunction">The iso function.</param>
        /// <param name="_FunctionParameters">The function parameters.</param>
        /// <param name="_ProgramContext">The program context.</param>
        private void DecodeG945Function(IInterpretableFunction _IsoFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _ProgramContext)
        {
            G945_PP_SwissNano_CleaningBackSpindleManagement lIsoMachineFunc = (G945_PP_SwissNano_CleaningBackSpindleManagement)_IsoFunction;

            // Three names are matched, with flags from the consecutive ints 39440, 39444 and 39448
            // in the order checked. The first two are read as int, unmatched keys are ignored, and
            // absent parameters get no default.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementTuple in _FunctionParameters)
            {
                if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), StringResources.GetMessage(4852), GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39440) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), StringResources.GetMessage(4855), GetFunctionParameter<int>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39444) != 0);
                }
                else if (InstanceHolder992.AreEqual(lElementTuple.Key, StringResources.GetMessage(2876)))
                {
                    // The third parameter is the only one here read as a double, so its stored
                    // value keeps fractional input.
                    ParameterSetter.SetParameter(DateRange.AsCycle(lIsoMachineFunc), StringResources.GetMessage(2876), GetFunctionParameter<double>(lElementTuple.Key, ParameterValueWrapper.Wrap(lElementTuple.Value.First())));
                    BothHolder63.SetFlag(lElementTuple.Value.First(), EmbeddedDataReader.GetInt(39448) != 0);
                }
            }
        }
    }
}
