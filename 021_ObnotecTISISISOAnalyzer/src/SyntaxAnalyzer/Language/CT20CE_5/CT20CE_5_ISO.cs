/*
 * Sets up a two-channel CNC ISO language variant on top of TMCISOLanguageAsiaMachine2Channel,
 * adding machine-specific behaviour in three places. At program start it seeds a fixed set of
 * numbered variables, some scaled by the chosen unit. It extends the per-channel M auxiliary and G
 * main function tables that the base builds, and it maps each added function type to a decoder.
 * Each decoder copies letter-address parameters from parsed syntax elements into the typed
 * function object, and some then fill missing parameters with defaults. Each table is built by
 * calling the base first and then adding entries with Dictionary.Add, which throws if a key the
 * base already added is added again.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.CTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using CSI = Obnotec.ISIS.ISOAnalyzer.Interpreters.CodeStringInterpreter;

using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang;

using ISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOLanguageBase;
using G951Function = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.PolygoningFunction;
using G952Function = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.HobbingMode;
using G953Function = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.ThreadMillingMode;
using G904Function = Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.CTMachine.CounterSpindleWorkingGangCTMachine;
using G800Function = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart.VariableInitializationPartGuideBushForced;
using G930Function = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ManageWithoutMaterial;
using G911Function = Obnotec.TISIS.ISOAnalyzer.Functions.Macros.PositionCutting;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20CE_5
{
    public partial class CT20CE_5_ISO : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base; this class adds no state
        /// of its own.
        /// </summary>
        public CT20CE_5_ISO(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Seeds the machine's numbered program variables after the base has seeded its own.
        /// Length-type values are divided by a unit factor, so the same physical setting is stored
        /// in whichever unit the program uses.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base runs first, so the Set calls below come after any values the base assigns.
            base.InitProgramVariables(_Variables, _Unit);

            // Any unit other than INCH, including millimetres and any other enum value, keeps the
            // MM factor.
            double factor = VariableConfigurationUtils.MMUnit;
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.INCH)
            {
                factor = VariableConfigurationUtils.INCHUnit;
            }
            // This value is a plain constant and, unlike the length values below, is not divided
            // by the unit factor.
            _Variables.Set(DncVarIds.Set("#10011"), CSI.CalculateValue("170"));
            // Each scaled value is formatted with the invariant culture so the decimal separator
            // is always '.', whatever the host locale. Under a comma-decimal culture, -45.7 would
            // otherwise become "-45,7" before it reaches CalculateValue. The first block covers
            // the even ids from #14014 to #14050, nineteen entries: -45.7, 25, 0, 0 and 25 scaled
            // by the factor, then zeros.
            _Variables.Set(DncVarIds.Set("#14014"), CSI.CalculateValue((-45.7 / factor).ToString(CultureInfo.InvariantCulture)));
            _Variables.Set(DncVarIds.Set("#14016"), CSI.CalculateValue((25 / factor).ToString(CultureInfo.InvariantCulture)));
            // The zero entries are written explicitly, so every even id in the block holds a
            // defined value after initialisation.
            _Variables.Set(DncVarIds.Set("#14018"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14020"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14022"), CSI.CalculateValue((25 / factor).ToString(CultureInfo.InvariantCulture)));
            _Variables.Set(DncVarIds.Set("#14024"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14026"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14028"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14030"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14032"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14034"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14036"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14038"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14040"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14042"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14044"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14046"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14048"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14050"), CSI.CalculateValue("0"));
            // The second block repeats the first block's pattern at an offset of 42, so
            // #14014→#14056, #14016→#14058 and #14022→#14064. It stops at #14088 and has seventeen
            // entries, two fewer than the first block.
            _Variables.Set(DncVarIds.Set("#14056"), CSI.CalculateValue((-45.7 / factor).ToString(CultureInfo.InvariantCulture)));
            _Variables.Set(DncVarIds.Set("#14058"), CSI.CalculateValue((25 / factor).ToString(CultureInfo.InvariantCulture)));
            _Variables.Set(DncVarIds.Set("#14060"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14062"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14064"), CSI.CalculateValue((25 / factor).ToString(CultureInfo.InvariantCulture)));
            _Variables.Set(DncVarIds.Set("#14066"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14068"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14070"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14072"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14074"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14076"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14078"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14080"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14082"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14084"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14086"), CSI.CalculateValue("0"));
            _Variables.Set(DncVarIds.Set("#14088"), CSI.CalculateValue("0"));
        }

        /// <summary>
        /// Extends the base's per-channel M auxiliary table, keyed by channel number and then by
        /// function code, with the same set of extra codes on every channel from 1 to _NbChannel.
        /// The function objects in that set are created once here and shared by reference across
        /// all channels.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base dictionary is modified in place and returned, so whatever the base put in
            // it stays.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> dictionnary = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            Dictionary<string, IInterpretableFunction> additionalFunctions = new Dictionary<string, IInterpretableFunction>();

            #region free M
            // The initialization-part feature decides which handler class serves all four codes
            // below. Each code gets its own instance, but all four use the same class, either
            // GshtFunction or GshtFunctionBasicMode.
            if (_Features.HasInitializationPartFeature())
            {
                // G904, G1000, G800 and GshtFunction's own code all go through the Gsht handler
                // rather than their own function types.
                additionalFunctions.Add(G904Function.Code, new GshtFunction());
                additionalFunctions.Add(G1000Function.Code, new GshtFunction());
                additionalFunctions.Add(G800Function.Code, new GshtFunction());
                additionalFunctions.Add(GshtFunction.Code, new GshtFunction());
            }
            else
            {
                additionalFunctions.Add(G904Function.Code, new GshtFunctionBasicMode());
                additionalFunctions.Add(G1000Function.Code, new GshtFunctionBasicMode());
                additionalFunctions.Add(G800Function.Code, new GshtFunctionBasicMode());
                additionalFunctions.Add(GshtFunction.Code, new GshtFunctionBasicMode());
            }
            #endregion

            // This entry is added whether or not the feature is present.
            additionalFunctions.Add(SetGuideBushOperationTypeFunction.Code, new SetGuideBushOperationTypeFunction());

            // Channels are numbered from 1 up to _NbChannel inclusive. A count of 0 or less skips
            // the loop, and the base table is returned unchanged apart from its own content.
            for (int channelIndex = 1; channelIndex <= _NbChannel; channelIndex++)
            {
                // A channel the base did not create gets a fresh dictionary copied from
                // additionalFunctions. The copy holds the same function instances, not new ones.
                if (!dictionnary.ContainsKey(channelIndex))
                {
                    dictionnary[channelIndex] = new Dictionary<string, IInterpretableFunction>(additionalFunctions);
                }
                else
                {
                    // For a channel the base already filled, each code is added one by one. A code
                    // the base already registered on that channel makes Add throw
                    // ArgumentException.
                    foreach (KeyValuePair<string, IInterpretableFunction> item in additionalFunctions)
                    {
                        dictionnary[channelIndex].Add(item.Key, item.Value);
                    }
                }
            }

            return dictionnary;
        }

        /// <summary>
        /// Extends the base's per-channel G main table with three groups that go to different
        /// channels. The common group goes to channel 1 only, the second group to channel 2 only,
        /// and the last group to every odd channel. For example, with _NbChannel = 2, channel 1
        /// ends up with G930, G951, G952, G953, G923, G945 and G908 added, and channel 2 only with
        /// G911.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base must already hold entries for keys 1 and 2, and for every odd key up to
            // _NbChannel. The indexer reads below throw KeyNotFoundException otherwise.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> dictionnary = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> commonAdditionalFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> asiaAdditionalFunctions = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> ctAdditionalFunctions = new Dictionary<string, IInterpretableFunction>();

            // The Add calls below mix the three groups, but each goes into its own dictionary, so
            // their order does not change which channel gets what.
            commonAdditionalFunctions.Add(G930Function.Code, new G930Function());
            asiaAdditionalFunctions.Add(G911Function.Code, new G911Function());
            ctAdditionalFunctions.Add(G923_PP_BASE_BasicExtractor_Management.Code, new G923_PP_BASE_BasicExtractor_Management());
            ctAdditionalFunctions.Add(G945_PP_CTGT_CleaningBackSpindleManagement.Code, new G945_PP_CTGT_CleaningBackSpindleManagement());
            ctAdditionalFunctions.Add(G908_PP_BASE_ASIA_CoolantManagement.Code, new G908_PP_BASE_ASIA_CoolantManagement());
            commonAdditionalFunctions.Add(G951Function.Code, new G951Function());
            commonAdditionalFunctions.Add(G952Function.Code, new G952Function());
            commonAdditionalFunctions.Add(G953Function.Code, new G953Function());

            // Channel 1 is indexed directly, so this happens even when _NbChannel is 0.
            foreach (KeyValuePair<string, IInterpretableFunction> item in commonAdditionalFunctions)
            {
                dictionnary[1].Add(item.Key, item.Value);
            }
            // Channel 2 is indexed directly as well, whatever the value of _NbChannel.
            foreach (KeyValuePair<string, IInterpretableFunction> item in asiaAdditionalFunctions)
            {
                dictionnary[2].Add(item.Key, item.Value);
            }

            // Steps by two from 1, so the group reaches channels 1, 3, 5 and so on. With
            // _NbChannel = 4 that is channels 1 and 3. Channel 1 also receives the common group,
            // so a code in both groups would throw there.
            for (int i = 1; i <= _NbChannel; i += 2)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item in ctAdditionalFunctions)
                {
                    // The same instances are added to each odd channel, so those channels share
                    // the function objects.
                    dictionnary[i].Add(item.Key, item.Value);
                }
            }

            return dictionnary;
        }

        /// <summary>
        /// Get a specific function decoder dictionnary
        /// </summary>
        /// <returns>an valid reference</returns>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Decoders are looked up by the function object's runtime type, so each added type
            // must be distinct from the types the base already registered, or Add throws
            // ArgumentException.
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> languageSpecificFunctionDecoders = base.GetLanguageSpecificFunctionDecoders();
            languageSpecificFunctionDecoders.Add(typeof(CounterSpindleWorkingGangCTMachine), DecodeG904Function);
            languageSpecificFunctionDecoders.Add(typeof(VariableInitializationPartGuideBushForced), DecodeG800Function);

            // ASIA Common Functions
            languageSpecificFunctionDecoders.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), decodeG908);
            // These three private decoders are defined in this class below. Each one casts its
            // argument back to the type it is registered under.
            languageSpecificFunctionDecoders.Add(typeof(G923_PP_BASE_BasicExtractor_Management), decodeG923);
            languageSpecificFunctionDecoders.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), decodeG945);
            // DecodeG951Function, DecodeG952Function and DecodeG953Function are virtual, and
            // method-group delegates bind virtually, so the overrides in this class are the ones
            // stored.
            languageSpecificFunctionDecoders.Add(typeof(PolygoningFunction), DecodeG951Function);
            languageSpecificFunctionDecoders.Add(typeof(HobbingMode), DecodeG952Function);
            languageSpecificFunctionDecoders.Add(typeof(ThreadMillingMode), DecodeG953Function);

            return languageSpecificFunctionDecoders;
        }

        #region ASIA Common Functions

        /// <summary>
        /// Decoder of G908 function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        private void decodeG908(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast only holds because this decoder is registered under
            // G908_PP_BASE_ASIA_CoolantManagement's type. Any other type would throw
            // InvalidCastException.
            G908_PP_BASE_ASIA_CoolantManagement function = (G908_PP_BASE_ASIA_CoolantManagement)_Function;

            // Each key is a letter-address code, and only the first element of its list is read.
            // An empty list would make First() throw. Keys other than D, M, P, Q and R are
            // ignored. Each key writes a different field, so the dictionary's enumeration order
            // does not affect the result.
            foreach(KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(DCodeFunction.Code))
                {
                    // D, M, P and R are read as int and Q as double, so fractional input for the
                    // int addresses goes through GetFunctionParameter<int>.
                    function.VariableD = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(MCodeFunction.Code))
                {
                    function.VariableM = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(PCodeFunction.Code))
                {
                    function.VariableP = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(QCodeFunction.Code))
                {
                    function.VariableQ = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(RCodeFunction.Code))
                {
                    function.VariableR = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }

            // When D was never given, ScanSupportValues is called with true on the function's
            // current code instead of on a parameter element. The same happens for M below, so if
            // both are missing the call is made twice. Missing P, Q or R gets no follow-up here.
            if (!ValidationUtils.IsDefined(function.VariableD))
            {
                ScanSupportValues(_Function.CurrentCode, true);
            }

            if (!ValidationUtils.IsDefined(function.VariableM))
            {
                ScanSupportValues(_Function.CurrentCode, true);
            }
        }

        /// <summary>
        /// Decoder of G923 function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        private void decodeG923(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast relies on this decoder being registered under
            // G923_PP_BASE_BasicExtractor_Management's type.
            G923_PP_BASE_BasicExtractor_Management function = (G923_PP_BASE_BasicExtractor_Management)_Function;

            // Same per-address pattern as the G908 decoder. D, M and P are read as int, while G
            // and Q are read as double. Any other address key is ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(DCodeFunction.Code))
                {
                    function.VariableD = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(GCodeFunction.Code))
                {
                    function.VariableG = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(MCodeFunction.Code))
                {
                    function.VariableM = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(PCodeFunction.Code))
                {
                    function.VariableP = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(QCodeFunction.Code))
                {
                    function.VariableQ = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }

            // Only a missing D triggers the follow-up call with true on the current code. Missing
            // G, M, P or Q leave their fields as they were.
            if (!ValidationUtils.IsDefined(function.VariableD))
            {
                ScanSupportValues(_Function.CurrentCode, true);
            }
        }

        /// <summary>
        /// Decoder of G945 function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        private void decodeG945(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast relies on this decoder being registered under
            // G945_PP_CTGT_CleaningBackSpindleManagement's type.
            G945_PP_CTGT_CleaningBackSpindleManagement function = (G945_PP_CTGT_CleaningBackSpindleManagement)_Function;

            // S and T are read as int and P as double. There is no follow-up or default step, so
            // an address that is not given leaves its field unchanged.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(SCodeFunction.Code))
                {
                    function.VariableS = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(TCodeFunction.Code))
                {
                    function.VariableT = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(PCodeFunction.Code))
                {
                    function.VariableP = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }
        }

        #endregion

        /// <summary>
        /// Decoder of the polygoning function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        public override void DecodeG951Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast relies on the registration under PolygoningFunction's type. The method runs
            // in two passes: copy the given addresses, then fill each field still undefined with a
            // default.
            PolygoningFunction function = (PolygoningFunction)_Function;

            // S, T, P, F, X, J and Q are read as int, while E, Z and IFlag are read as double.
            // Only the first element for each address is used, and unlisted addresses are ignored.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(SCodeFunction.Code))
                {
                    function.VariableS = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(TCodeFunction.Code))
                {
                    function.VariableT = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(PCodeFunction.Code))
                {
                    function.VariableP = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(FCodeFunction.Code))
                {
                    function.VariableF = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ECodeFunction.Code))
                {
                    function.VariableE = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(XCodeFunction.Code))
                {
                    function.VariableX = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ZCodeFunction.Code))
                {
                    function.VariableZ = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(JCodeFunction.Code))
                {
                    function.VariableJ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(QCodeFunction.Code))
                {
                    function.VariableQ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(IFlagCodeFunction.Code))
                {
                    function.VariableIFlag = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }

            // Each field that ValidationUtils.IsDefined reports as undefined after the first pass
            // is filled from GetDefaultValue, using the same address code and the same numeric
            // type as in the read step. A given value is never replaced by a default.
            if (!ValidationUtils.IsDefined(function.VariableS))
            {
                function.VariableS = GetDefaultValue<int>(SCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableT))
            {
                function.VariableT = GetDefaultValue<int>(TCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableP))
            {
                function.VariableP = GetDefaultValue<int>(PCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableF))
            {
                function.VariableF = GetDefaultValue<int>(FCodeFunction.Code);
            }
            // E is filled through the double overload, matching how it was read, so a default with
            // a fractional part keeps it.
            if (!ValidationUtils.IsDefined(function.VariableE))
            {
                function.VariableE = GetDefaultValue<double>(ECodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableX))
            {
                function.VariableX = GetDefaultValue<int>(XCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableZ))
            {
                function.VariableZ = GetDefaultValue<double>(ZCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableJ))
            {
                function.VariableJ = GetDefaultValue<int>(JCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableQ))
            {
                function.VariableQ = GetDefaultValue<int>(QCodeFunction.Code);
            }
            // IFlag is the last field checked. After this pass, each of the ten fields holds
            // either the given value or the default for its address.
            if (!ValidationUtils.IsDefined(function.VariableIFlag))
            {
                function.VariableIFlag = GetDefaultValue<double>(IFlagCodeFunction.Code);
            }
        }

        /// <summary>
        /// Decoder of the hobbing function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        public override void DecodeG952Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same two-pass decoding as the polygoning decoder, with the same ten addresses and
            // types, applied to a HobbingMode object.
            HobbingMode function = (HobbingMode)_Function;

            // Types per address match the G951 decoder: S, T, P, F, X, J and Q as int, and E, Z
            // and IFlag as double.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(SCodeFunction.Code))
                {
                    function.VariableS = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(TCodeFunction.Code))
                {
                    function.VariableT = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(PCodeFunction.Code))
                {
                    function.VariableP = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(FCodeFunction.Code))
                {
                    function.VariableF = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ECodeFunction.Code))
                {
                    function.VariableE = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(XCodeFunction.Code))
                {
                    function.VariableX = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ZCodeFunction.Code))
                {
                    function.VariableZ = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(JCodeFunction.Code))
                {
                    function.VariableJ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(QCodeFunction.Code))
                {
                    function.VariableQ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(IFlagCodeFunction.Code))
                {
                    function.VariableIFlag = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }

            // Defaults are applied only to fields left undefined by the first pass, address by
            // address, as in the G951 decoder.
            if (!ValidationUtils.IsDefined(function.VariableS))
            {
                function.VariableS = GetDefaultValue<int>(SCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableT))
            {
                function.VariableT = GetDefaultValue<int>(TCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableP))
            {
                function.VariableP = GetDefaultValue<int>(PCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableF))
            {
                function.VariableF = GetDefaultValue<int>(FCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableE))
            {
                function.VariableE = GetDefaultValue<double>(ECodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableX))
            {
                function.VariableX = GetDefaultValue<int>(XCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableZ))
            {
                function.VariableZ = GetDefaultValue<double>(ZCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableJ))
            {
                function.VariableJ = GetDefaultValue<int>(JCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableQ))
            {
                function.VariableQ = GetDefaultValue<int>(QCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableIFlag))
            {
                function.VariableIFlag = GetDefaultValue<double>(IFlagCodeFunction.Code);
            }
        }

        /// <summary>
        /// Decoder of the thread milling function
        /// </summary>
        /// <param name="_Function">Function to decode</param>
        /// <param name="_SyntaxCodeElements">Code to read</param>
        /// <param name="_ProgramContext">Project the code elements belong to</param>
        public override void DecodeG953Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same two-pass pattern for ThreadMillingMode, but without T and P. Those addresses,
            // if present, fall through to no branch and are ignored.
            ThreadMillingMode function = (ThreadMillingMode)_Function;

            // S, F, X, J and Q are read as int, and E, Z and IFlag as double.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(SCodeFunction.Code))
                {
                    function.VariableS = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(FCodeFunction.Code))
                {
                    function.VariableF = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ECodeFunction.Code))
                {
                    function.VariableE = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(XCodeFunction.Code))
                {
                    function.VariableX = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(ZCodeFunction.Code))
                {
                    function.VariableZ = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(JCodeFunction.Code))
                {
                    function.VariableJ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(QCodeFunction.Code))
                {
                    function.VariableQ = GetFunctionParameter<int>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
                else if (keyValuePair.Key.Equals(IFlagCodeFunction.Code))
                {
                    function.VariableIFlag = GetFunctionParameter<double>(keyValuePair.Value.First());
                    ScanSupportValues(keyValuePair.Value.First(), false);
                }
            }

            // Eight fields are defaulted here, one for each address the read step recognises, each
            // through the same numeric type it was read with.
            if (!ValidationUtils.IsDefined(function.VariableS))
            {
                function.VariableS = GetDefaultValue<int>(SCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableF))
            {
                function.VariableF = GetDefaultValue<int>(FCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableE))
            {
                function.VariableE = GetDefaultValue<double>(ECodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableX))
            {
                function.VariableX = GetDefaultValue<int>(XCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableZ))
            {
                function.VariableZ = GetDefaultValue<double>(ZCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableJ))
            {
                function.VariableJ = GetDefaultValue<int>(JCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableQ))
            {
                function.VariableQ = GetDefaultValue<int>(QCodeFunction.Code);
            }
            if (!ValidationUtils.IsDefined(function.VariableIFlag))
            {
                function.VariableIFlag = GetDefaultValue<double>(IFlagCodeFunction.Code);
            }
        }
    }
}
