/*
 * Extends the two-channel Swiss-machine ISO language with the SwissNano10 setup. It seeds the
 * interpreter's program variables, adds M and G codes to the per-channel function tables built by
 * the base class, and registers one decoder per function type; each decoder turns a parsed call
 * into cycle parameters. Each override calls its base first and then adds to the collection it
 * returns, so the base entries must already exist and must not share a key with the ones added
 * here, since Dictionary.Add throws on a duplicate key. Every decoder works in two passes: copy
 * the parameters present in the call by keyword, then fill each one still missing through
 * GetFunctionParameter with no code elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TISIS.ExtendedOption.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.InitializePart;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.SwissNanoMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissNano10
{
    public partial class SwissNano10ISO : TMCISOLanguageSwissMachine2Channel
    {
        /// <summary>
        /// Adds no state of its own; the channel count and feature set go unchanged to the base
        /// constructor.
        /// </summary>
        public SwissNano10ISO(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }
        /// <summary>
        /// Calls the base first so the shared variables exist before the machine-specific ones are
        /// added. Unit-typed values below go through RoundValue with 3 as its second argument,
        /// while Int, Float and String values are stored as given.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);
            // Source of _BAR_SYNCHRO_DISTANCE and of nothing else in this method; the inch branch
            // swaps it for an inch number so the derived distance follows the program unit.
            double @double = 17.38252336448598;
            // Only INCH switches the value; every other unit keeps the first number.
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.INCH)
            {
                @double = 0.6843711562589759;
            }
            // The bar and part sizes below are fixed starting values, not read from the program or
            // the feature set, and unlike the synchro distance they are not switched for INCH
            // programs.
            _Variables.AddVariable("_BAR_PIECE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0, 3));
            _Variables.AddVariable("_BAR_PIECE_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(15, 3));
            _Variables.AddVariable("_BAR_PIECE_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(30, 3));
            _Variables.AddVariable("_BAR_CHARGE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(15, 3));
            _Variables.AddVariable("_BAR_DIAMETER", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(20, 3));
            _Variables.AddVariable("_PART_LENGTH", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(20, 3));
            _Variables.AddVariable("_PART_DIAMETER", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(20, 3));
            // Half of the unit-dependent value before RoundValue is applied: 17.38252336448598 / 2
            // = 8.69126168224299 for metric, 0.6843711562589759 / 2 = 0.34218557812948795 for
            // inch. This is the only variable here that depends on _Unit.
            _Variables.AddVariable("_BAR_SYNCHRO_DISTANCE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(@double / 2.0, 3));
            _Variables.AddVariable("_RESTPIECE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(2.5, 3));
            // Stores the channel count this instance was built with, as NBChannel() returns it, so
            // a program can read it as an Int variable.
            _Variables.AddVariable("_NUMBER_OF_CHANNELS", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, this.NBChannel());
            // Global counterpart of the per-channel _PROG_USECH### variables added in the loop
            // below; both start at 0.
            _Variables.AddVariable("_PROG_USECH", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 0);
            // Speed limits are Unit values: one MAX/MIN pair for the main spindle, then one pair
            // for each numbered spindle from _SP2 to _SP7.
            _Variables.AddVariable("_MAX_SPINDLE_SPEED", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(110000, 3));
            _Variables.AddVariable("_MIN_SPINDLE_SPEED", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(72000, 3));
            // Int rather than Unit, so 100 is stored as given without RoundValue.
            _Variables.AddVariable("_FEEDRATE_DIVIDER", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 100);
            _Variables.AddVariable("_RPMTOFEEDRATE_MACHINE_FACTOR", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0.2, 3));
            _Variables.AddVariable("_SP1_MEM", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0, 3));
            _Variables.AddVariable("_SP1_MEM_CB", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0, 3));
            _Variables.AddVariable("_SP2_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP2_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(27000, 3));
            _Variables.AddVariable("_SP3_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP3_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(27000, 3));
            _Variables.AddVariable("_SP4_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP4_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(27000, 3));
            _Variables.AddVariable("_SP5_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP5_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(27000, 3));
            _Variables.AddVariable("_SP6_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP6_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP7_MAX", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP7_MIN", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(40000, 3));
            _Variables.AddVariable("_SP1_TO_ENDPIECE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(12, 3));
            // Starts at -1, as do the per-channel tool-number variables in the loop below, while
            // the coolant flag next to it starts at 0.
            _Variables.AddVariable("_PROG_ACTIVE_COOLANT_TOOL_NBR", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, -1);
            _Variables.AddVariable("_PROG_ACTIVE_COOLANT", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 0);
            _Variables.AddVariable("_OPTIONAL_STOP_MODE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 0);
            _Variables.AddVariable("_BAR_SYNCHRO_DOOR_CLOSE", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 1);
            _Variables.AddVariable("_LUBRIFICATION_TIMER", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 30);
            // Declared as Float, so 20 and 0.2 are stored as given instead of passing through
            // RoundValue like the Unit variables.
            _Variables.AddVariable("_BAR_SYNCHRO_FORWARD_COMP_D", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Float, 20);
            _Variables.AddVariable("_BAR_SYNCHRO_FORWARD_COMP_F", Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Float, 0.2);
            // Adds one set of per-channel variables for each channel number the iterator yields,
            // starting at 1 with NBChannel() as the other bound; the MoveNext loop walks the same
            // sequence a foreach would.
            var iterator = new PlaceholderDataDefinition.PlaceholderIteratorParam(1, base.NBChannel(), true).GetEnumerator();
            while (iterator.MoveNext())
            {
                int current = iterator.Current;
                // The {0:D3} format pads the channel number to three digits: channel 2 yields
                // _PROG_STOPPING_TOOL_NBR002 and channel 12 yields _PROG_STOPPING_TOOL_NBR012. Any
                // code that reads these variables must build the same padded suffix.
                _Variables.AddVariable(string.Format("_PROG_STOPPING_TOOL_NBR{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, -1);
                _Variables.AddVariable(string.Format("_PROG_STOPPING_TOOL_OFFSET{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0, 3));
                _Variables.AddVariable(string.Format("_PROG_TOOL_DIAMETER{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Unit, Obnotec.TISIS.ISOAnalyzer.ISOAnalyzerUtilities.RoundValue(0, 3));
                // String-typed and empty at start, unlike _PROG_RETURN_SPINDLE### next to it,
                // which is an Int starting at 0.
                _Variables.AddVariable(string.Format("_PROG_RETURN_SPINDLE_MEMO{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.String, string.Empty);
                _Variables.AddVariable(string.Format("_PROG_RETURN_SPINDLE{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 0);
                _Variables.AddVariable(string.Format("_PROG_USECH{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, 0);
                _Variables.AddVariable(string.Format("_PROG_ACTIVE_COOLANT_TOOL_NBR{0:D3}", current), Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.EnumVariableType.Int, -1);
            }
        }
        /// <summary>
        /// Builds the M-code table per channel. The base result is kept, and the same set of
        /// SwissNano10 codes is added to every channel from 1 to _NbChannel. A channel the base did
        /// not create gets a new dictionary copied from that set. An existing channel gets each
        /// code added one at a time, which throws ArgumentException if the base already defined
        /// that code there. Keys outside 1 to _NbChannel are left as the base made them.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> dictionary = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Codes common to all channels. The set is filled once, and its function objects go
            // into every channel's table by reference, so all channels share the same handler
            // instances.
            Dictionary<string, IInterpretableFunction> dictionary2 = new Dictionary<string, IInterpretableFunction>();
            // Feature switch for M151 to M153. With the option they map to
            // TMCMRestli152DogsClosing, otherwise to TMCMRestli152WorkInProgressGuideClosing.
            // Either way all three codes get the same kind of handler, each from its own call.
            if (Obnotec.TISIS.ISOAnalyzer.Data.Features.FeatureManagementUtilitariesExtension.IsSwisspingPinkOption(_Features))
            {
                dictionary2.Add("M151", TMCMRestli152DogsClosing());
                dictionary2.Add("M152", TMCMRestli152DogsClosing());
                dictionary2.Add("M153", TMCMRestli152DogsClosing());
            }
            else
            {
                dictionary2.Add("M151", TMCMRestli152WorkInProgressGuideClosing());
                dictionary2.Add("M152", TMCMRestli152WorkInProgressGuideClosing());
                dictionary2.Add("M153", TMCMRestli152WorkInProgressGuideClosing());
            }
            // The remaining codes do not depend on the feature set. Four codes map to each
            // back-shift handler: M6010, M10610, M10890 and M10920 map to TMCMLowerBackShift, and
            // M6012, M10611, M10891 and M10921 map to TMCMUpperBackShift.
            dictionary2.Add("M400", TMCMUserDefinedFunctions());
            dictionary2.Add("M6010", TMCMLowerBackShift());
            dictionary2.Add("M6012", TMCMUpperBackShift());
            dictionary2.Add("M10610", TMCMLowerBackShift());
            dictionary2.Add("M10611", TMCMUpperBackShift());
            dictionary2.Add("M10890", TMCMLowerBackShift());
            dictionary2.Add("M10891", TMCMUpperBackShift());
            dictionary2.Add("M10920", TMCMLowerBackShift());
            dictionary2.Add("M10921", TMCMUpperBackShift());
            // Walks channels 1 to _NbChannel inclusive: for 2 it visits 1 and 2, and a value of 0
            // or less adds nothing.
            for (int i = 1; i <= _NbChannel; i++)
            {
                if (!dictionary.ContainsKey(i))
                {
                    // Copying the shared set gives this channel its own dictionary, so later
                    // additions to one channel's table do not touch another's, though the handler
                    // objects inside are the same.
                    dictionary.Add(i, new Dictionary<string, IInterpretableFunction>(dictionary2));
                    continue;
                }
                // Merges into the base entry with Add rather than the indexer, so a code already
                // present for this channel raises an exception instead of being silently
                // overwritten.
                foreach (KeyValuePair<string, IInterpretableFunction> item in dictionary2)
                {
                    dictionary[i].Add(item.Key, item.Value);
                }
            }
            return dictionary;
        }
        /// <summary>
        /// Builds the G-code table in three groups: codes added once under key -1, codes added to
        /// every channel from 1 to _NbChannel, and codes added once under key -2. Unlike the M-code
        /// method this one creates no missing entries, so the base result must already hold -1, -2
        /// and every channel number, or the indexer throws KeyNotFoundException.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            Dictionary<int, Dictionary<string, IInterpretableFunction>> dictionary = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Group added to each channel.
            Dictionary<string, IInterpretableFunction> dictionary2 = new Dictionary<string, IInterpretableFunction>();
            // Group added under key -1.
            Dictionary<string, IInterpretableFunction> dictionary3 = new Dictionary<string, IInterpretableFunction>();
            // Group added under key -2.
            Dictionary<string, IInterpretableFunction> dictionary4 = new Dictionary<string, IInterpretableFunction>();
            // G4 depends on the machine type read from base.FI: a Swissnano10 gets
            // TMCGInitPocketPart, and any other type gets TMCGPrecisionThroughTime.
            if (base.FI.CurrentMachineType == FeatureInformation.EnumTMCMachineType.Swissnano10)
            {
                dictionary3.Add("G4", TMCGInitPocketPart());
            }
            else
            {
                dictionary3.Add("G4", TMCGPrecisionThroughTime());
            }
            // G500 joins G4 in the group placed under key -1.
            dictionary3.Add("G500", TMCGMainSpindleDebarring());
            // G12 and G906 form the group placed under key -2.
            dictionary4.Add("G12", TMCGCircularMoveCC());
            // Each of these handlers is constructed once, and the same instance is added to every
            // channel, so any state a handler keeps is shared between channels.
            dictionary2.Add("G904", new CounterSpindleWorkingGangSwissnanoMachine());
            dictionary4.Add("G906", G906IndexingNumberSwiss());
            dictionary2.Add("G908", new G908_PP_SwissNano_CoolantManagement());
            dictionary2.Add("G923", new G923_PP_BASE_BasicExtractor_Management());
            dictionary2.Add("G945", new G945_PP_SwissNano_CleaningBackSpindleManagement());
            // Adds the -1 group; Add throws if the base already holds G4 or G500 under that key.
            foreach (KeyValuePair<string, IInterpretableFunction> item in dictionary3)
            {
                dictionary[-1].Add(item.Key, item.Value);
            }
            // Gives every channel from 1 to _NbChannel the four constructed handlers G904, G908,
            // G923 and G945; a channel missing from the base result makes dictionary[i] throw.
            for (int i = 1; i <= _NbChannel; i++)
            {
                foreach (KeyValuePair<string, IInterpretableFunction> item3 in dictionary2)
                {
                    dictionary[i].Add(item3.Key, item3.Value);
                }
            }
            // Adds the -2 group; as with -1, the key must already be in the base result and must
            // not already hold G12 or G906.
            foreach (KeyValuePair<string, IInterpretableFunction> item2 in dictionary4)
            {
                dictionary[-2].Add(item2.Key, item2.Value);
            }
            return dictionary;
        }
        /// <summary>
        /// Maps each function type to the decoder that fills its parameters. The four types
        /// constructed above for G904, G908, G923 and G945 each get an entry, alongside
        /// G700_PP_DecenteredMovementPolygoningXYZC, VariableInitializationPart and ToolIndexing.
        /// Add throws if the base already registered any of these types.
        /// </summary>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> dictionary = base.GetLanguageSpecificFunctionDecoders();
            dictionary.Add(typeof(G700_PP_DecenteredMovementPolygoningXYZC), DecodeG700_DecenteredMovementPolygoning);
            dictionary.Add(typeof(VariableInitializationPart), DecodeG800Function);
            dictionary.Add(typeof(ToolIndexing), DecodeToolIndexing);
            dictionary.Add(typeof(CounterSpindleWorkingGangSwissnanoMachine), DecodeG904Function);
            dictionary.Add(typeof(G908_PP_SwissNano_CoolantManagement), DecodeG908Function);
            dictionary.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            dictionary.Add(typeof(G945_PP_SwissNano_CleaningBackSpindleManagement), DecodeG945Function);
            return dictionary;
        }
        /// <summary>
        /// Fills a ToolIndexing cycle from a parsed call. Each entry of _FunctionCallList is
        /// classified by the keyword of its first code element: S and M are read as int, F, U and V
        /// as double, and any other keyword is skipped. A second pass then adds, through
        /// GetFunctionParameter with a null element list and the label from ParameterLabelList,
        /// each of the five for which IsParameterAdded is still false.
        /// </summary>
        private void DecodeToolIndexing(IInterpretableFunction _cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCallList, ProgramContext _ProgramExecutionContext)
        {
            ToolIndexing toolIndexing = (ToolIndexing)_cycle;
            // First() throws on an empty list, so every entry in the call list must hold at least
            // one code element; the same holds in every decoder below.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCallList)
            {
                // Branches are tested in the order S, F, M, U, V; an entry whose first keyword
                // matches none of them contributes nothing.
                if (item.Value.First().Keyword.Equals("S"))
                {
                    // The label passed is the first element's ToString(). The projection select e
                    // returns the elements unchanged, so this is the same element whose keyword
                    // was just tested.
                    toolIndexing.AddParameter(GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                     select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("F"))
                {
                    toolIndexing.AddParameter(GetFunctionParameter<double>(item.Value, (from e in item.Value
                                                                                        select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("M"))
                {
                    toolIndexing.AddParameter(GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                     select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("U"))
                {
                    toolIndexing.AddParameter(GetFunctionParameter<double>(item.Value, (from e in item.Value
                                                                                        select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("V"))
                {
                    toolIndexing.AddParameter(GetFunctionParameter<double>(item.Value, (from e in item.Value
                                                                                        select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
            }
            // Defaults are added only for names not yet added. For a call giving S and F, the loop
            // adds those two and this pass adds M, U and V.
            if (!toolIndexing.IsParameterAdded("M"))
            {
                toolIndexing.AddParameter(GetFunctionParameter<int>(null, ParameterLabelList["M"]));
            }
            if (!toolIndexing.IsParameterAdded("S"))
            {
                toolIndexing.AddParameter(GetFunctionParameter<int>(null, ParameterLabelList["S"]));
            }
            if (!toolIndexing.IsParameterAdded("F"))
            {
                toolIndexing.AddParameter(GetFunctionParameter<double>(null, ParameterLabelList["F"]));
            }
            if (!toolIndexing.IsParameterAdded("U"))
            {
                toolIndexing.AddParameter(GetFunctionParameter<double>(null, ParameterLabelList["U"]));
            }
            if (!toolIndexing.IsParameterAdded("V"))
            {
                toolIndexing.AddParameter(GetFunctionParameter<double>(null, ParameterLabelList["V"]));
            }
        }
        /// <summary>
        /// Same two-pass pattern for the G700 cycle with parameters E, P, Z, X, Y and C. Values are
        /// stored through AddParameterValue under the literal name, and presence is checked with
        /// IsDefined rather than IsParameterAdded.
        /// </summary>
        private void DecodeG700_DecenteredMovementPolygoning(IInterpretableFunction _cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCallList, ProgramContext _ProgramExecutionContext)
        {
            G700_PP_DecenteredMovementPolygoningXYZC g700_PP_DecenteredMovementPolygoningXYZC = (G700_PP_DecenteredMovementPolygoningXYZC)_cycle;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCallList)
            {
                // E, P, X and C are read from the call as int, and Z and Y as double; an element
                // whose keyword matches none of the six names is ignored.
                if (item.Value.First().Keyword.Equals("E"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("E", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                          select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("P"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("P", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                          select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("Z"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("Z", GetFunctionParameter<double>(item.Value, (from e in item.Value
                                                                                                                              select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("X"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("X", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                            select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("Y"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("Y", GetFunctionParameter<double>(item.Value, (from e in item.Value
                                                                                                                              select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("C"))
                {
                    g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("C", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                            select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
            }
            // Second pass: each of the six names not yet defined gets a value from
            // GetFunctionParameter called without code elements, using the matching label from
            // ParameterLabelList.
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("E"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("E", GetFunctionParameter<int>(null, ParameterLabelList["E"]));
            }
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("P"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("P", GetFunctionParameter<int>(null, ParameterLabelList["P"]));
            }
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("Z"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("Z", GetFunctionParameter<double>(null, ParameterLabelList["Z"]));
            }
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("X"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("X", GetFunctionParameter<double>(null, ParameterLabelList["X"]));
            }
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("Y"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("Y", GetFunctionParameter<double>(null, ParameterLabelList["Y"]));
            }
            if (!g700_PP_DecenteredMovementPolygoningXYZC.IsDefined("C"))
            {
                g700_PP_DecenteredMovementPolygoningXYZC.AddParameterValue("C", GetFunctionParameter<int>(null, ParameterLabelList["C"]));
            }
        }
        /// <summary>
        /// Decodes the G908 coolant cycle. E, XP, XN, YP and YN are matched by literal name; two
        /// more parameters take their names from MachiningCycle_ParameterLabel under the keys R and
        /// Q. All seven are read as int. For those two, the call keyword, the stored name and the
        /// IsDefined check all use the looked-up value, while the default in the second pass uses
        /// ParameterLabelList under R and Q as its label.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction _cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCallList, ProgramContext _ProgramExecutionContext)
        {
            G908_PP_SwissNano_CoolantManagement g908_PP_SwissNano_CoolantManagement = (G908_PP_SwissNano_CoolantManagement)_cycle;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCallList)
            {
                // Literal names are tested before the two looked-up ones, so a call word equal to
                // both a literal and a looked-up name fills only the literal parameter.
                if (item.Value.First().Keyword.Equals("E"))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue("E", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                     select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("XP"))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue("XP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                      select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("XN"))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue("XN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                      select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YP"))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue("YP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                      select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YN"))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue("YN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                      select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals(MachiningCycle_ParameterLabel["R"]))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue(MachiningCycle_ParameterLabel["R"], GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                                    select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals(MachiningCycle_ParameterLabel["Q"]))
                {
                    g908_PP_SwissNano_CoolantManagement.AddParameterValue(MachiningCycle_ParameterLabel["Q"], GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                                    select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
            }
            // Fills the missing ones in the order E, XP, XN, YP, YN, then the two looked-up names.
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined("E"))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue("E", GetFunctionParameter<int>(null, ParameterLabelList["E"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined("XP"))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue("XP", GetFunctionParameter<int>(null, ParameterLabelList["XP"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined("XN"))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue("XN", GetFunctionParameter<int>(null, ParameterLabelList["XN"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined("YP"))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue("YP", GetFunctionParameter<int>(null, ParameterLabelList["YP"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined("YN"))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue("YN", GetFunctionParameter<int>(null, ParameterLabelList["YN"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined(MachiningCycle_ParameterLabel["R"]))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue(MachiningCycle_ParameterLabel["R"], GetFunctionParameter<int>(null, ParameterLabelList["R"]));
            }
            if (!g908_PP_SwissNano_CoolantManagement.IsDefined(MachiningCycle_ParameterLabel["Q"]))
            {
                g908_PP_SwissNano_CoolantManagement.AddParameterValue(MachiningCycle_ParameterLabel["Q"], GetFunctionParameter<int>(null, ParameterLabelList["Q"]));
            }
        }
        /// <summary>
        /// Decodes the G923 cycle with the same pattern for XP, XN, YP, YN and Q, all read as int.
        /// Here the call keyword, the stored name and the default label use the same literal for
        /// each parameter.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _Cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCallList, ProgramContext _ProgramExecutionContext)
        {
            G923_PP_BASE_BasicExtractor_Management g923_PP_BASE_BasicExtractor_Management = (G923_PP_BASE_BasicExtractor_Management)_Cycle;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCallList)
            {
                if (item.Value.First().Keyword.Equals("XP"))
                {
                    g923_PP_BASE_BasicExtractor_Management.AddParameterValue("XP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                         select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("XN"))
                {
                    g923_PP_BASE_BasicExtractor_Management.AddParameterValue("XN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                         select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YP"))
                {
                    g923_PP_BASE_BasicExtractor_Management.AddParameterValue("YP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                         select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YN"))
                {
                    g923_PP_BASE_BasicExtractor_Management.AddParameterValue("YN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                         select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("Q"))
                {
                    g923_PP_BASE_BasicExtractor_Management.AddParameterValue("Q", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                         select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
            }
            // Any of the five names absent from the call is added here: a G923 call giving only Q
            // gets defaults for XP, XN, YP and YN.
            if (!g923_PP_BASE_BasicExtractor_Management.IsDefined("XP"))
            {
                g923_PP_BASE_BasicExtractor_Management.AddParameterValue("XP", GetFunctionParameter<int>(null, ParameterLabelList["XP"]));
            }
            if (!g923_PP_BASE_BasicExtractor_Management.IsDefined("XN"))
            {
                g923_PP_BASE_BasicExtractor_Management.AddParameterValue("XN", GetFunctionParameter<int>(null, ParameterLabelList["XN"]));
            }
            if (!g923_PP_BASE_BasicExtractor_Management.IsDefined("YP"))
            {
                g923_PP_BASE_BasicExtractor_Management.AddParameterValue("YP", GetFunctionParameter<int>(null, ParameterLabelList["YP"]));
            }
            if (!g923_PP_BASE_BasicExtractor_Management.IsDefined("YN"))
            {
                g923_PP_BASE_BasicExtractor_Management.AddParameterValue("YN", GetFunctionParameter<int>(null, ParameterLabelList["YN"]));
            }
            if (!g923_PP_BASE_BasicExtractor_Management.IsDefined("Q"))
            {
                g923_PP_BASE_BasicExtractor_Management.AddParameterValue("Q", GetFunctionParameter<int>(null, ParameterLabelList["Q"]));
            }
        }
        /// <summary>
        /// Decodes the G945 cycle: Q, XP, XN, YP and YN are read from the call as int and stored
        /// under their literal names, and any other keyword is ignored.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _cycle, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCallList, ProgramContext _ProgramExecutionContext)
        {
            G945_PP_SwissNano_CleaningBackSpindleManagement g945_PP_SwissNano_CleaningBackSpindleManagement = (G945_PP_SwissNano_CleaningBackSpindleManagement)_cycle;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCallList)
            {
                if (item.Value.First().Keyword.Equals("Q"))
                {
                    g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("Q", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                 select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("XP"))
                {
                    g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("XP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                  select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("XN"))
                {
                    g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("XN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                  select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YP"))
                {
                    g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("YP", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                  select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
                else if (item.Value.First().Keyword.Equals("YN"))
                {
                    g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("YN", GetFunctionParameter<int>(item.Value, (from e in item.Value
                                                                                                                                  select e).First().ToString()));
                    _ = item.Value.First().ParameterCount != 0;
                }
            }
            // Second pass for the five names: each is added through GetFunctionParameter without
            // code elements when IsDefined reports it missing.
            if (!g945_PP_SwissNano_CleaningBackSpindleManagement.IsDefined("Q"))
            {
                g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("Q", GetFunctionParameter<int>(null, ParameterLabelList["Q"]));
            }
            if (!g945_PP_SwissNano_CleaningBackSpindleManagement.IsDefined("XP"))
            {
                g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("XP", GetFunctionParameter<int>(null, ParameterLabelList["X"]));
            }
            if (!g945_PP_SwissNano_CleaningBackSpindleManagement.IsDefined("XN"))
            {
                g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("XN", GetFunctionParameter<int>(null, ParameterLabelList["X"]));
            }
            if (!g945_PP_SwissNano_CleaningBackSpindleManagement.IsDefined("YP"))
            {
                g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("YP", GetFunctionParameter<int>(null, ParameterLabelList["Y"]));
            }
            if (!g945_PP_SwissNano_CleaningBackSpindleManagement.IsDefined("YN"))
            {
                g945_PP_SwissNano_CleaningBackSpindleManagement.AddParameterValue("YN", GetFunctionParameter<int>(null, ParameterLabelList["Y"]));
            }
        }
    }
}
