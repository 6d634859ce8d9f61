/*
 * Adds one PTO language's own M and G functions to the per-channel function tables built by
 * PtoLanguageBase, and registers decoders that copy parameter values from parsed code elements
 * onto G900-series function objects. Each table override takes the base result, merges its own
 * entries into the channel dictionaries in place and returns that same object. Each decoder casts
 * the function to its type and walks the parameter keys. For a recognised key it converts the
 * first element to int or double, stores the value under that key, and sets a flag on the element.
 * The G920 decoder also records syntax errors for surplus elements without throwing, so decoding
 * goes on after them.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10PTO_8;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10PTO_8
{
    /// <summary>
    /// Every override here calls the base method first and builds on its result. In the function
    /// tables, entries added here replace base entries that have the same code text. The decoder
    /// map uses Add instead, so a type the base already registered is rejected rather than
    /// replaced.
    /// </summary>
    public class EvoDECO10PTO_8 : PtoLanguageBase
    {
        #region Constructor
        /// <summary>
        /// Passes the channel count and feature set to the base unchanged; this class declares no
        /// fields of its own.
        /// </summary>
        public EvoDECO10PTO_8(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Initialize the program variables
        /// </summary>
        /// <param name="_Variables">The program variable</param>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base setup runs first, so the three instructions below are added after any that
            // the base adds. _Unit is used only by the base call.
            base.InitProgramVariables(_Variables, _Unit);

            // Each of the three calls has the same shape. It wraps the channel variable taken from
            // _Variables with one embedded int, passes a second embedded int, and passes a call
            // value built from an int, a double and the same message. Only the embedded indices
            // differ between the three lines.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77176)), EmbeddedDataReader.GetInt(77180), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77184), EmbeddedDataReader.GetDouble(77188), StringResources.GetMessage(12260)));

            // Second instruction, built from the next block of embedded values; the instructions
            // are added in the order these calls run.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77196)), EmbeddedDataReader.GetInt(77200), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77204), EmbeddedDataReader.GetDouble(77208), StringResources.GetMessage(12260)));

            // Third and last instruction, again using the shared message for its call value.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77216)), EmbeddedDataReader.GetInt(77220), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77224), EmbeddedDataReader.GetDouble(77228), StringResources.GetMessage(12260)));
        }

        /// <summary>
        /// Decoder registered for the G900 back-spindle initialisation type. Its only effect is the
        /// cast, which throws InvalidCastException if a function of another type is passed in. No
        /// code element is read and no parameter is set on the function.
        /// </summary>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            G900_ChannelBackSpindle_InitializationProgram program = (G900_ChannelBackSpindle_InitializationProgram)_Function;
        }

        #endregion

        #region PtoLanguageBase overrides
        /// <summary>
        /// Returns the base per-channel M table with this language's M codes merged into every
        /// channel index. The range runs from an embedded start value up to and including
        /// _NbChannel, stepping by an embedded increment.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Keyed by channel index; each value maps code text to the function that interprets
            // it.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // Created once per call and then shared. Every channel without a base table receives
            // this same instance, not a copy.
            IDictionary<string, IInterpretableFunction> mAuxFunctions = InstanceHolder1173.CreateFunctionDictionary();

            // Most codes map to the result of their own CreateAlternateMAuxFunction call. The
            // indexer assignment replaces an existing key, so if two messages gave the same text,
            // the later line would win.
            mAuxFunctions[StringResources.GetMessage(11162)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11176)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11169)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11212)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11194)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11071)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11094)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11108)] = TokenHolder57.CreateAlternateMAuxFunction();
            // This code, and the four at the end of the list, map to function objects from their
            // own holders instead of the alternate M function.
            mAuxFunctions[StringResources.GetMessage(11101)] = InstanceHolder1138.GetFunction();
            mAuxFunctions[StringResources.GetMessage(11126)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(11144)] = TokenHolder57.CreateAlternateMAuxFunction();
            mAuxFunctions[StringResources.GetMessage(12612)] = InstanceHolder0924.GetFunction();
            // The last four assignments fill in the remaining codes; the finished dictionary is
            // then merged per channel below.
            mAuxFunctions[StringResources.GetMessage(8349)] = InstanceHolder566.GetFunction();
            mAuxFunctions[StringResources.GetMessage(8356)] = SelfHolder0252.GetFunction();
            mAuxFunctions[StringResources.GetMessage(12253)] = SingletonHolder0942.GetFunction();

            // Add missing instruction for channel
            for (int nIndexChannel = EmbeddedDataReader.GetInt(77236); nIndexChannel <= _NbChannel; nIndexChannel += EmbeddedDataReader.GetInt(77240))
            {
                // A channel missing from the base result gets the shared dictionary as its whole
                // table.
                if (!functions.ContainsKey(nIndexChannel))
                {
                    // Several channels can end up holding this one instance, so adding a code
                    // later to one of those channels' tables adds it to all of them.
                    functions[nIndexChannel] = mAuxFunctions;
                }
                else
                {
                    // A channel the base already filled keeps its own table. Each code here is
                    // written into that table, replacing a base entry with the same text and
                    // leaving the other base codes in place.
                    foreach (KeyValuePair<string, IInterpretableFunction> _Function in mAuxFunctions)
                    {
                        functions[nIndexChannel][_Function.Key] = _Function.Value;
                    }
                }
            }

            // This is the same dictionary the base returned, changed in place rather than copied.
            return functions;
        }

        /// <summary>
        /// Merges G auxiliary codes shared by a channel and its sub-channels into each channel
        /// table in the embedded index range, on top of the base result.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // The base result supplies the per-channel tables that the loop below writes into.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // G functions common for channel and sub-channels
            IDictionary<string, IInterpretableFunction> channelAndSubChannelsGFuncs = InstanceHolder1173.CreateFunctionDictionary();

            // Inside the loop the channel table is looked up with the indexer, which throws
            // KeyNotFoundException for a missing channel. The lookup happens only when there is an
            // entry to copy. No entries are added to the shared dictionary in this method, so the
            // inner loop copies nothing and the base tables are returned as they were built.
            for (int nIndexChannel = EmbeddedDataReader.GetInt(77244); nIndexChannel <= _NbChannel; nIndexChannel += EmbeddedDataReader.GetInt(77248))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> _Function in channelAndSubChannelsGFuncs)
                {
                    functions[nIndexChannel][_Function.Key] = _Function.Value;
                }

            }
            // Returns the base dictionary itself.
            return functions;
        }

        /// <summary>
        /// Builds four dictionaries of G main codes and merges them into the base per-channel
        /// tables. Three are each merged into one channel index read from embedded data; the fourth
        /// is merged into every channel in the embedded range.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Base tables come first, so the entries below replace base entries that have the same
            // code text.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // This dictionary and the next one get no entries in this method, so their merge loops
            // below copy nothing.
            Dictionary<string, IInterpretableFunction> operatorGFunctions = InstanceHolder1173.CreateFunctionDictionary();

            Dictionary<string, IInterpretableFunction> infeedSpindleOperatorGFunctions = InstanceHolder1173.CreateFunctionDictionary();

            // Codes that belong only to the single table chosen for infeed-spindle functions.
            Dictionary<string, IInterpretableFunction> infeedSpindleGFunctions = InstanceHolder1173.CreateFunctionDictionary();

            // Functions common to every channel
            Dictionary<string, IInterpretableFunction> channelGFunctions = InstanceHolder1173.CreateFunctionDictionary();

            // Goes only into the one infeed-spindle table, not into every channel.
            infeedSpindleGFunctions[StringResources.GetMessage(8450)] = FontCatalog.GetFunction();

            // Each function object is stored here once and then copied by reference into every
            // channel's table, so all channels share the same instance for each of these codes.
            channelGFunctions[StringResources.GetMessage(12339)] = TokenHolder75.GetFunction();
            channelGFunctions[StringResources.GetMessage(12318)] = InstanceHolder11612.GetFunction();
            channelGFunctions[StringResources.GetMessage(12225)] = InstanceHolder183.GetFunction();
            channelGFunctions[StringResources.GetMessage(12325)] = SelfHolder0752.GetFunction();

            // Two more infeed-spindle codes, giving that dictionary three entries in all.
            infeedSpindleGFunctions[StringResources.GetMessage(12232)] = SingletonHolder0353.GetFunction();
            infeedSpindleGFunctions[StringResources.GetMessage(11893)] = StaticHolder080.GetFunction();

            // The last two channel-wide codes, giving six entries copied to each channel.
            channelGFunctions[StringResources.GetMessage(12246)] = InstanceHolder07.GetFunction();
            channelGFunctions[StringResources.GetMessage(12360)] = InstanceHolder0912.GetFunction();

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in operatorGFunctions)
            {
                // The target channel index comes from embedded data. With an empty source
                // dictionary this index is never evaluated.
                functions[EmbeddedDataReader.GetInt(77252)][_Function.Key] = _Function.Value;
            }

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in infeedSpindleOperatorGFunctions)
            {
                // Same pattern as above, with its own embedded channel index and again an empty
                // source.
                functions[EmbeddedDataReader.GetInt(77256)][_Function.Key] = _Function.Value;
            }

            foreach (KeyValuePair<string, IInterpretableFunction> _Function in infeedSpindleGFunctions)
            {
                // The source holds three entries, so the channel index read here must already be a
                // key in the base result or the indexer throws KeyNotFoundException. Codes with
                // the same text already in that table are replaced.
                functions[EmbeddedDataReader.GetInt(77260)][_Function.Key] = _Function.Value;
            }

            // For each channel, associates the G code to the function
            for (int nIndexChannel = EmbeddedDataReader.GetInt(77264); nIndexChannel <= _NbChannel; nIndexChannel += EmbeddedDataReader.GetInt(77268))
            {
                // Six entries are written to each channel, so every index in the loop range must
                // already exist in the base result. A missing channel throws KeyNotFoundException
                // instead of being created.
                foreach (KeyValuePair<string, IInterpretableFunction> _Function in channelGFunctions)
                {
                    functions[nIndexChannel][_Function.Key] = _Function.Value;
                }
            }

            // Same dictionary the base produced, updated in place.
            return functions;
        }

        #endregion

        #region minners Language features
        /// <summary>
        /// Specify the call functions
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<System.Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Base decoders are loaded first. Each Add below throws ArgumentException if the base
            // already mapped that type, so a type is decoded by only one method.
            Dictionary<System.Type, FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

            // The G900 type maps to a decoder that reads no parameters. Each of the eight types
            // below maps to a method further down that walks its parameter keys.
            functionDecoders.Add(typeof(G900_ChannelBackSpindle_InitializationProgram), DecodeG900BackSpindlePTOFunction);

            functionDecoders.Add(typeof(G902_EvoDECO10_CheckOperationSensor), GenerateG902CheckOperationSensorFunctionProgram);

            functionDecoders.Add(typeof(G903_EvoDECO10_ToolIndexing), GenerateG903ToolIndexingFunctionProgram);

            functionDecoders.Add(typeof(G908_EvoDECO_CoolantManagement), GenerateG908CoolantManagementProgram);

            functionDecoders.Add(typeof(G920_EvoDECO_AxesUsing), GenerateG920AxesUsingsProgram);

            functionDecoders.Add(typeof(G923_EvoDECO10_PartManipulatorManagement), GenerateG923PartManipulatorManagementSystemProgram);

            functionDecoders.Add(typeof(G924_TakenPart), GenerateG924_TakenPartProgram);

            functionDecoders.Add(typeof(G945_EvoDECO_CleaningBackSpindleManagement), GenerateG945CleaningBackSpindleProgram);
            // Two registrations on adjacent lines; the order of Add calls does not affect lookup
            // by type.
            functionDecoders.Add(typeof(G946_EvoDECO10_PneumaticDrillerManagement), GenerateG946PneumaticDrillerProgram);

            // Returned to the base, which picks a decoder by the function's runtime type.
            return functionDecoders;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Decode the parameters of the G902 function
        /// </summary>
        /// <param name="_Function">The G902 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG902CheckOperationSensorFunctionProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // InvalidCastException if the decoder map routes a function of another type here.
            G902_EvoDECO10_CheckOperationSensor function = (G902_EvoDECO10_CheckOperationSensor)_Function;
            // Every key is visited. A key that matches no parameter name is skipped without an
            // error.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // G902 recognises only this one parameter. The lookup text is fetched again for
                // each key visited.
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // First throws InvalidOperationException on an empty list. Elements after the
                    // first are not read.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // GetFunctionParameter converts the wrapped element to int under this key's
                    // name. The result is stored under the same name on the function viewed as a
                    // cycle.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    // The flag value is an embedded int compared with zero, so each parameter site
                    // turns the flag on or off on its own.
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77272) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G903 function
        /// </summary>
        /// <param name="_Function">The G903 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG903ToolIndexingFunctionProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Recognises seven keys. Four are read as int and three as double, the conversion type
            // being fixed per branch.
            G903_EvoDECO10_ToolIndexing function = (G903_EvoDECO10_ToolIndexing)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // The branches form an else-if chain and dictionary keys are unique, so each
                // parameter is set at most once per call, whatever order the keys come in.
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77276) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9000)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9000), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77280) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8338)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Read as double here, while the G924 decoder reads the same key as int. The
                    // conversion follows this line, not the key.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8338), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77284) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(1480)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Also recognised by the G908 decoder, and read as int in both.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(1480), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77288) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2879)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // This key and the next two are read as double here, but as int in the G920
                    // decoder.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2879), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77292) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2873)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2873), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77296) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(3165)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Last branch; any other key is ignored without a syntax error.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(3165), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77300) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G908 function
        /// </summary>
        /// <param name="_Function">The G908 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG908CoolantManagementProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Recognises eleven keys, all read as int, with the same first-element and flag
            // handling as the other decoders.
            G908_EvoDECO_CoolantManagement function = (G908_EvoDECO_CoolantManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // Same first key as the G902, G903, G920, G945 and G946 decoders.
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77304) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9086)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // This key and several below also appear in the G923 decoder. That decoder
                    // reads them as int as well, except one.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9086), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77308) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(7801)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(7801), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77312) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9092)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9092), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77316) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9095)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9095), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77320) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9614)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9614), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77324) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9101)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Each branch reads its own embedded flag index, so flags can differ between
                    // parameters that share a key across decoders.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9101), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77328) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9003)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9003), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77332) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(1480)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(1480), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77336) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8329)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Read as int here, while the G923 decoder reads the same key as double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8329), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77340) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8332)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8332), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77344) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G920 function
        /// </summary>
        /// <param name="_Function">The G920 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG920AxesUsingsProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Checks some keys for surplus elements and reports them as syntax errors. It then
            // reads seven keys, all as int, in the same way as the other decoders.
            G920_EvoDECO_AxesUsing function = (G920_EvoDECO_AxesUsing)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // The three prefix tests are nested, so the surplus check applies only to a key
                // that starts with all three message strings at once. A key that fails any one of
                // them skips the check.
                if (item.Key.StartsWith(StringResources.GetMessage(8213)))
                {
                    if (item.Key.StartsWith(StringResources.GetMessage(7801)))
                    {
                        if (item.Key.StartsWith(StringResources.GetMessage(7804)))
                        {
                            // The check applies only when the list holds more elements than an
                            // embedded limit. Each element past an embedded skip count is then
                            // reported. Skip gives count minus skip-count elements, or none once
                            // the skip count reaches the count.
                            if (item.Value.Count > EmbeddedDataReader.GetInt(77348))
                            {
                                foreach (SyntaxAnalyserCodeElement extraElement in item.Value.Skip(EmbeddedDataReader.GetInt(77352)))
                                {
                                    // A new syntax exception is built for each surplus element,
                                    // with a message string and a null second argument.
                                    SyntaxException exception = SingletonHolder0474.CreateSyntaxException(StringResources.GetMessage(8216), null);
                                    // Attaches the surplus element to the exception so the error
                                    // points at that element's position.
                                    DefaultHolder94.SetCodeElement(exception, ParameterValueWrapper.Wrap(extraElement));
                                    // The exception goes into this analyzer's syntax-error
                                    // collection instead of being thrown, so the loop and the rest
                                    // of the decoding continue.
                                    Reef2.AddSyntaxError(InstanceHolder1042.GetSyntaxErrors(this), exception);
                                }
                            }
                        }
                    }
                }
                // This chain is a separate if, not an else of the check above, so a key that was
                // checked is still tested as a parameter name.
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // Only the first element supplies the value, even when surplus elements under
                    // this key were reported above.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77356) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(4855)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4855), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77360) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2876)))
                {
                    // This key and the last three in the chain are read as int here, while other
                    // decoders read some of the same keys as double.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2876), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77364) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9003)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9003), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77368) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2879)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2879), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77372) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2873)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2873), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77376) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(3165)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(3165), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    // Final branch; unmatched keys fall through without effect.
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77380) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G923 function
        /// </summary>
        /// <param name="_Function">The G923 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG923PartManipulatorManagementSystemProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Recognises fourteen keys. All are read as int except one, which is read as double.
            G923_EvoDECO10_PartManipulatorManagement function = (G923_EvoDECO10_PartManipulatorManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                // The first four keys are matched only by this decoder.
                if (item.Key.Equals(StringResources.GetMessage(9074)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9074), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77384) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9077)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9077), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77388) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9080)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9080), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77392) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9083)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9083), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77396) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9086)))
                {
                    // From here the chain shares several keys with the G908 decoder, which reads
                    // all of them as int.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9086), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77400) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(7801)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(7801), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77404) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9092)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9092), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77408) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9095)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9095), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77412) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9614)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9614), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77416) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9098)))
                {
                    // Matched only by this decoder.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9098), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77420) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(9101)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(9101), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77424) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8329)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // The one double in this decoder; the G908 decoder reads the same key as int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8329), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77428) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8332)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8332), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77432) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(8335)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Last recognised key; any other key is skipped.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8335), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77436) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G924 function
        /// </summary>
        /// <param name="_Function">The G924 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG924_TakenPartProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Recognises two keys: the first is read as int, the second as double.
            G924_TakenPart function = (G924_TakenPart)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                if (item.Key.Equals(StringResources.GetMessage(8338)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Read as int, unlike the G903 decoder, where the same key is a double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(8338), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77440) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(3165)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Read as double, as in the G903 decoder, but as int in the G920 decoder.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(3165), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77444) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G945 function
        /// </summary>
        /// <param name="_Function">The G945 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG945CleaningBackSpindleProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Recognises three keys. The first two are read as int and the third as double.
            G945_EvoDECO_CleaningBackSpindleManagement function = (G945_EvoDECO_CleaningBackSpindleManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    // Throws InvalidOperationException if the parser left an empty list under this
                    // key.
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77448) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(4855)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4855), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77452) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2876)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // Read as double here, but as int by the G920 and G946 decoders.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2876), GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77456) != 0);
                }
            }
        }

        /// <summary>
        /// Decode the parameters of the G946 function
        /// </summary>
        /// <param name="_Function">The G946 function</param>
        /// <param name="_SyntaxCodeElements">The code elements of the function</param>
        /// <param name="_ProgramContext">The program context</param>
        private void GenerateG946PneumaticDrillerProgram(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // Same three keys as the G945 decoder, all read as int here.
            G946_EvoDECO10_PneumaticDrillerManagement function = (G946_EvoDECO10_PneumaticDrillerManagement)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _SyntaxCodeElements)
            {
                if (item.Key.Equals(StringResources.GetMessage(4852)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // The value is stored on the function viewed as a cycle, under the name that
                    // matched.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4852), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77460) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(4855)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(4855), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77464) != 0);
                }
                else if (item.Key.Equals(StringResources.GetMessage(2876)))
                {
                    SyntaxAnalyserCodeElement element = item.Value.First();
                    // The only difference from the G945 decoder is that this key is read as int
                    // rather than double. Its flag comes from its own embedded index.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.GetMessage(2876), GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(element)));
                    BothHolder63.SetFlag(element, EmbeddedDataReader.GetInt(77468) != 0);
                }
            }
        }

        #endregion
    }
}
