/*
 * Extends the two-channel ISO language base with one machine model's program variables, G
 * functions, M functions and parameter decoders. The base class builds the per-channel function
 * tables and the map from function type to decoder. Each override here calls the base version
 * first, then adds or replaces entries in the dictionary it returns, so it depends on the base
 * having built those tables. The G and M tables are keyed by channel number starting at 1. The
 * decoder map is keyed by concrete function type, which pairs the registered types with the
 * private Decode methods below; each of those copies a call's letter parameters into fields of the
 * function object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using FeaturesManagementSwissDT13_5 = Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5.FeaturesManagementSwissDT13_5;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    // SyntaxAnalyzer.Data is the namespace (the SyntaxAnalyzer class would hide it)
    using SyntaxAnalyzer = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;

    /// <summary>
    /// Classe imlementant le language ISO du model SwissDn13_5
    /// </summary>
    /// <remarks></remarks>
    public class SwissDT13_5ISO : TMCChannelLanguage.TMCISOLanguageAsiaMachine2Channel
    {

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="_NbChannel"></param>
        /// <param name="_Features"></param>
        /// <remarks></remarks>
        public SwissDT13_5ISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialise les variables
        /// </summary>
        /// <remarks></remarks>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // Runs the base initialisation first, so every entry below is written after whatever
            // the base class sets in the same VariableSettings.
            base.InitProgramVariables(_Variables, _Unit);
            // Les variables suivantes sont initialisees en mm
            double ConvertUnitSpecific = 1000.0;
            // In inch mode the divisor becomes 25.4 × 1000 = 25400. A length N written below
            // therefore becomes N/25400 instead of N/1000; for example, 25.4 gives 0.001 in inch
            // mode and 0.0254 in mm mode.
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.Inch)
                ConvertUnitSpecific = 25.4 * 1000.0;
            // Each name is seeded with 0.0 and tagged with the Initialisation source. Only the
            // V1571–V1603 names go through the unit divisor; V424, V526–V528, V564, V661, V662,
            // V1861, V1862 and V2841–V2857 are stored unscaled.
            _Variables.Set("V424", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V526", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V527", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V528", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V564", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            // Dividing 0.0 by either divisor still yields 0.0, so these variables start at zero in
            // both units; only a non-zero numerator would make the unit setting change the stored
            // value.
            _Variables.Set("V1571", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1572", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1573", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1574", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1575", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1576", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1578", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V661", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1579", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V662", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1861", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1862", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1580", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2841", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2842", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1581", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1582", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1583", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1584", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1585", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2843", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2844", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2845", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2846", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2847", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1586", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2848", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2849", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2850", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2851", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1587", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1588", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1589", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1590", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1591", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2852", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1592", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1593", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2853", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2854", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2855", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1594", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1595", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1596", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2856", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1597", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1598", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1599", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1600", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1601", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1602", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V2857", 0.0, InterpretedVariable.SourceEnum.Initialisation);
            _Variables.Set("V1603", 0.0 / ConvertUnitSpecific, InterpretedVariable.SourceEnum.Initialisation);
        }

        /// <summary>
        /// Retourne les fonctions G propres au moteur
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux</param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Starts from the base tables, one dictionary per channel number. The indexers below
            // throw KeyNotFoundException if a needed channel is absent. Add throws
            // ArgumentException if the base already registered one of these names in that channel.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> GFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Three groups, split by where they go: the first only to channel 1, the second only
            // to channel 2, the third to every channel from 1 to _NbChannel.
            Dictionary<string, IInterpretableFunction> GMainFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> GGenericAndDTFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> DTFunctions = new Dictionary<string, IInterpretableFunction>();
            // The key is the name returned by the type's static GetFunctionName, and the value is
            // one new instance of that type.
            GMainFunctions.Add(CounterSpindleWorkingGangDTMachine.GetFunctionName(), new CounterSpindleWorkingGangDTMachine());
            GGenericAndDTFunctions.Add(G908_PP_BASE_ASIA_CoolantManagement.GetFunctionName(), new G908_PP_BASE_ASIA_CoolantManagement());
            DTFunctions.Add(G923_PP_BASE_BasicExtractor_Management.GetFunctionName(), new G923_PP_BASE_BasicExtractor_Management());
            DTFunctions.Add(G945_PP_DT_CleaningBackSpindleManagement.GetFunctionName(), new G945_PP_DT_CleaningBackSpindleManagement());
            DTFunctions.Add(G940_PP_DT_CleaningMasterSpindleManagement.GetFunctionName(), new G940_PP_DT_CleaningMasterSpindleManagement());
            // Only channel 1 receives the counter-spindle working-gang function.
            foreach (KeyValuePair<string, IInterpretableFunction> GFunction in GMainFunctions)
                GFunctions[1].Add(GFunction.Key, GFunction.Value);
            // Channel 2 is indexed whatever _NbChannel is, so the base must supply a channel-2
            // table even when _NbChannel is 1.
            foreach (KeyValuePair<string, IInterpretableFunction> GFunction in GGenericAndDTFunctions)
                GFunctions[2].Add(GFunction.Key, GFunction.Value);
            // Inclusive loop over 1.._NbChannel. With _NbChannel = 2, the three DT functions are
            // added to channels 1 and 2, and both tables hold the same three instances. With zero
            // or a negative count, no channel gets them.
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> GFunction in DTFunctions)
                    GFunctions[i].Add(GFunction.Key, GFunction.Value);
            }
            // This is the dictionary object the base returned, now extended, not a new one.
            return GFunctions;
        }

        /// <summary>
        /// Retourne les decodeur de fonctions spécifiques
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Base map from concrete function type to its decoder delegate. Add throws
            // ArgumentException if the base already maps one of these types.
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> FunctionDecoders = base.GetLanguageSpecificFunctionDecoders();
            // The counter-spindle type registered for channel 1 is decoded by DecodeG904Function;
            // the other three entries point at the private methods below.
            FunctionDecoders.Add(typeof(CounterSpindleWorkingGangDTMachine), DecodeG904Function);
            FunctionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908_PP_BASE_ASIA_CoolantManagement);
            FunctionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923_PP_BASE_BasicExtractor_Management);
            FunctionDecoders.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), DecodeG945_PP_DT_CleaningBackSpindleManagement);
            return FunctionDecoders;
        }

        /// <summary>
        /// Retourne les fonctions M par canal de l'interpreteur
        /// </summary>
        /// <param name="_NbChannel"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Base M tables per channel. Unlike the G method, a channel may be missing here; the
            // loop below creates it.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> MFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> MMainFunctions = new Dictionary<string, IInterpretableFunction>();
            // The feature flag chooses which implementation classes are registered. Both branches
            // use the same five GetFunctionName keys, so the set of names is identical either way.
            if (FeaturesManagementSwissDT13_5.WithWaveChangeManager(_Features))
            {
                // Avec pinces manager
                MMainFunctions.Add(M4079_GripperRotationSpeedWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedWaveChange());
                MMainFunctions.Add(M4080_GripperSkippingSpeedWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedWaveChange());
                MMainFunctions.Add(M4088_GripperWavingFunction.GetFunctionName(), new M4079_GripperRotationSpeedWaveChange());
                MMainFunctions.Add(M4175_GripperPositionningDiameterWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedWaveChange());
                MMainFunctions.Add(M4238_BackSpindleSafetyPositionningWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedWaveChange());
            }
            else
            {
                // Sans pinces manager
                MMainFunctions.Add(M4079_GripperRotationSpeedWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedNoWaveChange());
                MMainFunctions.Add(M4080_GripperSkippingSpeedWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedNoWaveChange());
                MMainFunctions.Add(M4088_GripperWavingFunction.GetFunctionName(), new M4079_GripperRotationSpeedNoWaveChange());
                MMainFunctions.Add(M4175_GripperPositionningDiameterWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedNoWaveChange());
                MMainFunctions.Add(M4238_BackSpindleSafetyPositionningWaveChange.GetFunctionName(), new M4079_GripperRotationSpeedNoWaveChange());
            }
            // These three names are registered whatever the feature flag says.
            MMainFunctions.Add(M4071_TranscodificationSetting.GetFunctionName(), new M4071_TranscodificationSetting());
            MMainFunctions.Add(M8356_MC_SpindleSpeedBehaviour.GetFunctionName(), new M8356_MC_SpindleSpeedBehaviour());
            MMainFunctions.Add(M9119_TranscodificationSettingDT13_5.GetFunctionName(), new M9119_TranscodificationSettingDT13_5());
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                // A channel the base did not provide gets its own copy of the table. Later edits
                // to one channel's dictionary do not change another's, though the function
                // instances inside are shared.
                if (!MFunctions.ContainsKey(i))
                    MFunctions[i] = new Dictionary<string, IInterpretableFunction>(MMainFunctions);
                else
                {
                    // For an existing channel the indexer is used rather than Add. A name the base
                    // already registered is replaced instead of throwing, and base entries under
                    // other names are kept.
                    foreach (KeyValuePair<string, IInterpretableFunction> MFunction in MMainFunctions)
                        MFunctions[i][MFunction.Key] = MFunction.Value;
                }
            }
            // Channels above _NbChannel that the base created are returned exactly as the base
            // built them.
            return MFunctions;
        }
        /// <summary>
        /// Decoder for the coolant function. The cast throws InvalidCastException for any other
        /// type; the type-keyed map keeps the pairing consistent. _Parameters maps each parameter
        /// letter to its parsed code elements. All seven recognised letters are read as int.
        /// </summary>
        private void DecodeG908_PP_BASE_ASIA_CoolantManagement(Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G908_PP_BASE_ASIA_CoolantManagement _Code = (G908_PP_BASE_ASIA_CoolantManagement)_Function;
            // Each letter appears once, since dictionary keys are unique. Every letter sets a
            // separate field, so enumeration order does not affect the result.
            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> CallbackParameter in _Parameters)
            {
                // A string switch compares ordinally and is case-sensitive. Any letter not listed,
                // including lower-case ones, falls through without effect because there is no
                // default case.
                switch (CallbackParameter.Key)
                {
                    case "W":
                        {
                            // GetFunctionParameter receives the whole element list plus the
                            // ElementType of its first element. First() throws
                            // InvalidOperationException if a letter arrives with an empty list.
                            // The converted value is stored through Set with true as its second
                            // argument.
                            _Code.W.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    // Same pattern as W: int conversion of the K elements, stored in the K field.
                    case "K":
                        {
                            _Code.K.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "H":
                        {
                            _Code.H.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    // P, F, T and U below follow the same int conversion, each into its own field.
                    case "P":
                        {
                            _Code.P.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "F":
                        {
                            _Code.F.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "T":
                        {
                            _Code.T.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "U":
                        {
                            _Code.U.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Decoder for the extractor function. Only the S letter is read; every other letter is
        /// ignored.
        /// </summary>
        private void DecodeG923_PP_BASE_BasicExtractor_Management(Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G923_PP_BASE_BasicExtractor_Management _Code = (G923_PP_BASE_BasicExtractor_Management)_Function;
            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> CallbackParameter in _Parameters)
            {
                switch (CallbackParameter.Key)
                {
                    case "S":
                        {
                            // S is converted as double, unlike the coolant decoder's int letters,
                            // so its fractional part is kept.
                            _Code.S.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Decoder for the back-spindle cleaning function. W, C, V, S and P are read as int; L and
        /// R are read as double. Unknown letters are skipped, and an empty element list for a known
        /// letter makes First() throw.
        /// </summary>
        private void DecodeG945_PP_DT_CleaningBackSpindleManagement(Functions.IInterpretableFunction _Function, System.Collections.Generic.IDictionary<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> _Parameters, ProgramContext _Context)
        {
            G945_PP_DT_CleaningBackSpindleManagement _Code = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
            foreach (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> CallbackParameter in _Parameters)
            {
                switch (CallbackParameter.Key)
                {
                    // Each case passes the element list and the first element's ElementType to the
                    // base conversion, then stores the result through Set with true.
                    case "W":
                        {
                            _Code.W.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "C":
                        {
                            _Code.C.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "V":
                        {
                            _Code.V.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    // S is an int here, while the extractor decoder reads the same letter as
                    // double; each decoder chooses its own type per field.
                    case "S":
                        {
                            _Code.S.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "P":
                        {
                            _Code.P.Set(base.GetFunctionParameter<int>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    // L and R use the double conversion, so a fractional value is kept rather than
                    // converted to an integer as the letters above are.
                    case "L":
                        {
                            _Code.L.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }

                    case "R":
                        {
                            _Code.R.Set(base.GetFunctionParameter<double>(CallbackParameter.Value, CallbackParameter.Value.First().ElementType), true);
                            break;
                        }
                }
            }
        }
    }

}
