/*
 * Extends the pass-thru base language with extra program variables, M and G function tables and G
 * function decoders for the EvoDECO2032 machine. Every override first calls its base method and
 * then adds entries to the collection it returns, so the base must already have built the
 * per-channel tables these methods index into. GetLanguageSpecificGMainFunctions places G function
 * objects on channels 3 and 4 and on every channel from 2 up. GetLanguageSpecificFunctionDecoders
 * then registers, under the runtime type of each of those G classes, a delegate that casts the
 * function back to its class and copies the addresses on its line into the cycle's parameters.
 * Each decoder consumes only the first code element under a recognized address and marks it done;
 * other addresses and later occurrences are left not done.
 */
using System;
using System.Linq;
using System.Resources;
using System.Collections;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using ExpressionInterpreter;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco2032PTO_10
{
    /// <summary>
    /// Represents the new generation EVODECO2032 Pass_Thru language.
    /// </summary>
    public partial class EvoDECO2032PTO_10 : PtoLanguageBase
    {
        #region Construction

        /// <summary>
        /// EvoDECO2032PTO_10 Class constructor
        /// </summary>
        /// <param name="_NbChannel">Number of channel</param>
        /// <param name="_Features">Features</param>
        public EvoDECO2032PTO_10(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features) { }

        #endregion

        #region Methods

        /// <summary>
        /// Interpreter program's variables.
        /// </summary>
        /// <param name="_Variables">Variables</param>
        /// <param name="_Unit">Unit formating</param>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base call has to come first because the lines below write into the collection
            // the settings hold under the PTO channel key, and that key has to exist by the time
            // they run.
            base.InitProgramVariables(_Variables, _Unit);

            // Four fixed channel variables are added to the PTO channel, each built from its name,
            // an initial value and the PTO variable group; on each line the dictionary key and the
            // constructor's name argument are the same literal.
            _Variables.ChannelVariables[Literals.PTO_CHANNEL].Add(Literals.NUM_MAX_CHANNELS, new ChannelVariable(Literals.NUM_MAX_CHANNELS, 2, Literals.PTO_VARIABLE_GROUP));
            _Variables.ChannelVariables[Literals.PTO_CHANNEL].Add(Literals.PTO_NUM_MAX_CHANNELS, new ChannelVariable(Literals.PTO_NUM_MAX_CHANNELS, 10, Literals.PTO_VARIABLE_GROUP));
            _Variables.ChannelVariables[Literals.PTO_CHANNEL].Add(Literals.PTO_NUM_CHANNELS, new ChannelVariable(Literals.PTO_NUM_CHANNELS, 2, Literals.PTO_VARIABLE_GROUP));
            // Unlike the three integer values above, the feed setting upper limit takes its
            // initial value from ExpressionMathStatistics.UpperValue rather than from a literal
            // number.
            _Variables.ChannelVariables[Literals.PTO_CHANNEL].Add(Literals.PTO_FEED_SETTING_UPPER_LIMIT, new ChannelVariable(Literals.PTO_FEED_SETTING_UPPER_LIMIT, ExpressionMathStatistics.UpperValue, Literals.PTO_VARIABLE_GROUP));
        }

        /// <summary>
        /// Gets the language specific M auxiliary functions.
        /// </summary>
        /// <param name="_NbChannel">Number of channels</param>
        /// <param name="_Features">The features</param>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base table comes first and the pass-thru entries are merged into it channel by
            // channel; channel 1 never receives them because the loop below starts at 2.
            var aMAuxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);


            #region =====> Pass_thru functions


            // One dictionary of seventeen M functions is built once and then offered to every
            // channel from 2 up to _NbChannel. Several codes map to the same handler class, seven
            // to M14 and six to M15, but each code gets its own instance.
            var aPassThruFunctions = new Dictionary<string, IInterpretableFunction>();
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_1, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_2, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_3, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_4, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_5, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_6, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_7, new M14());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_8, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_9, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_10, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_11, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_12, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_13, new M15());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_14, new M19());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_15, new M420());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_16, new M462());
            aPassThruFunctions.Add(Literals.PTO_M_FUNCTION_17, new M171());


            // Functions also decoded for any channel.
            for (int aIdxChannel = 2; aIdxChannel <= _NbChannel; aIdxChannel++)
                {
                // A channel the base left without M functions receives this very dictionary
                // instance, not a copy, so all such channels share one dictionary and an Add or
                // Remove made later through one of them shows in the others. The function objects
                // are shared in both branches. For _NbChannel of 1 or less the loop body never
                // runs and the base table is returned unchanged.
                if (!aMAuxFunctions.ContainsKey(aIdxChannel))
                    {
                    aMAuxFunctions.Add(aIdxChannel, aPassThruFunctions);
                    }
                else
                    {
                    // A channel that already has base M functions gets the seventeen entries
                    // copied in with Add; under the IDictionary contract, a code the base already
                    // registered for that channel raises ArgumentException instead of being
                    // overwritten. Example: with _NbChannel 4 and base entries only for channel 2,
                    // channel 2 receives copies while channels 3 and 4 share the new dictionary.
                    foreach (KeyValuePair<string, IInterpretableFunction> aInterpretableFunction in aPassThruFunctions)
                        aMAuxFunctions[aIdxChannel].Add(aInterpretableFunction.Key, aInterpretableFunction.Value);
                    }
                }


            #endregion

            return aMAuxFunctions;
        }

        /// <summary>
        /// Gets the language specific G auxiliary functions.
        /// </summary>
        /// <param name="_NbChannel">Number of channels</param>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // The base G auxiliary table ends up returned as built, because the pass-thru
            // dictionary below stays empty.
            var aGAuxFunctions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);


            #region =====> Pass_thru functions


            // Nothing is added to this dictionary, so the copy loop below runs over no entries and
            // never indexes aGAuxFunctions.
            var aPassThruFunctions = new Dictionary<string, IInterpretableFunction>();


            // Functions also decoded for any channel.
            for (int aIdxChannel = 2; aIdxChannel <= _NbChannel; aIdxChannel++)
                {
                // Once this dictionary has entries, each would be copied into every channel from 2
                // to _NbChannel through Dictionary's indexer, which throws KeyNotFoundException
                // for a channel key the base did not create.
                foreach (KeyValuePair<string, IInterpretableFunction> aInterpretableFunction in aPassThruFunctions)
                    aGAuxFunctions[aIdxChannel].Add(aInterpretableFunction.Key, aInterpretableFunction.Value);
                }


            #endregion


            return aGAuxFunctions;
        }

        /// <summary>
        /// Gets the language specific G main functions.
        /// </summary>
        /// <param name="_NbChannel">Number of channels</param>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Channel-specific G functions are merged first and the functions common to channel 2
            // and up afterwards. Every merge uses Dictionary.Add, so a code that is both in a
            // channel's base table and in these additions, or in both the channel-specific and
            // common sets, raises ArgumentException.
            var gMainFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);


            #region =====> Pass_Thru Functions

            // The channel 1 and channel 2 dictionaries stay empty. Channel 3 carries its own G900
            // handler and channel 4 a different one under the same code, which is allowed because
            // each channel has a separate table.
            var gChannel1Functions = new Dictionary<string, IInterpretableFunction>();
            var gChannel2Functions = new Dictionary<string, IInterpretableFunction>();
            var gChannel3Functions = new Dictionary<string, IInterpretableFunction>();
            var gChannel4Functions = new Dictionary<string, IInterpretableFunction>();
            // G902, G903, G908, G920, G923 and G944 go into this set, which the last loop copies
            // into every channel from 2 to _NbChannel, so one object per code is shared across
            // those channels.
            var gAllChannelsFunctions = new Dictionary<string, IInterpretableFunction>();

            // G900.PTO function.
            gChannel3Functions.Add(Literals.PTO_G900, new G900_C3_EvoDECO_InitializationProgram());

            // G900.B2 function.
            gChannel4Functions.Add(Literals.PTO_G900, new G900_ChannelBackSpindle_InitializationProgram());

            // G902 function.
            gAllChannelsFunctions.Add(Literals.PTO_G902, new G902_EvoDECO2032_CheckOperationSensor());

            // G903 function.
            gAllChannelsFunctions.Add(Literals.PTO_G903, new G903_EvoDECO2032_ToolIndexing());

            // G908 function.
            gAllChannelsFunctions.Add(Literals.PTO_G908, new G908_EvoDECO_CoolantManagement());

            // G919 function.
            gChannel4Functions.Add(Literals.PTO_G919, new G919_ConditionalExtractionPart());

            // G920 function.
            gAllChannelsFunctions.Add(Literals.PTO_G920, new G920_EvoDECO_AxesUsing());

            // G924 function.
            gChannel4Functions.Add(Literals.PTO_G924, new G924_TakenPart());

            // G945 function.
            gChannel4Functions.Add(Literals.PTO_G945, new G945_EvoDECO_CleaningBackSpindleManagement());

            // G923 function.
            gAllChannelsFunctions.Add(Literals.PTO_G923, new G923_EvoDECO2032_PartManipulatorManagement());

            // G944 function.
            gAllChannelsFunctions.Add(Literals.PTO_G944, new G944_EvoDECO2032_SwitchingSpindleTool());


            // The indexer sits inside the loop body, so channels 1 and 2 are looked up only when
            // their dictionaries hold entries; with both empty, these two loops touch nothing.
            foreach (var vFunction in gChannel1Functions)
                gMainFunctions[1].Add(vFunction.Key, vFunction.Value);
            foreach (var vFunction in gChannel2Functions)
                gMainFunctions[2].Add(vFunction.Key, vFunction.Value);
            // Channels 3 and 4 are always indexed because their dictionaries are never empty, so
            // the base table must contain keys 3 and 4 even when _NbChannel is smaller; otherwise
            // Dictionary's indexer throws KeyNotFoundException.
            foreach (var vFunction in gChannel3Functions)
                gMainFunctions[3].Add(vFunction.Key, vFunction.Value);
            foreach (var vFunction in gChannel4Functions)
                gMainFunctions[4].Add(vFunction.Key, vFunction.Value);


            // Functions also decoded for any channel.
            for (int idxChannel = 2; idxChannel <= _NbChannel; idxChannel++)
                {
                // Each channel from 2 up receives the six common codes. With _NbChannel 4 that is
                // channels 2, 3 and 4, so channel 3 ends with seven additions (its G900 plus six)
                // and channel 4 with ten (four channel-specific plus six). For _NbChannel below 2
                // this loop runs no iterations.
                foreach (var vFunction in gAllChannelsFunctions)
                    gMainFunctions[idxChannel].Add(vFunction.Key, vFunction.Value);
                }


            #endregion


            return gMainFunctions;
        }

        /// <summary>
        /// Recupere les fonctions speciale de la langue
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starts from the base decoder table and adds one delegate per pass-thru G class,
            // keyed by that class's Type; a Type the base already maps makes Dictionary.Add throw
            // ArgumentException.
            Dictionary<Type, ISOLanguageBase.FunctionDecoder> functionDecoder = base.GetLanguageSpecificFunctionDecoders();

            #region ==== PTO functions ====

            // G900 PTO.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G900_C3_EvoDECO_InitializationProgram), this.DecodeG900C3PTOFunction);


            // G900 PTO second reed switch.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G900_ChannelBackSpindle_InitializationProgram), this.DecodeG900BackSpindlePTOFunction);


            // G902 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G902_EvoDECO2032_CheckOperationSensor), (aFunction, aGDecode, _ProgramContext) =>
                {
                // The cast relies on the function handed in being of the Type this delegate is
                // registered under; any other type throws InvalidCastException. Every lambda below
                // opens with the same kind of cast.
                G902_EvoDECO2032_CheckOperationSensor aG902Function = (G902_EvoDECO2032_CheckOperationSensor)aFunction;
                // aGDecode maps each address written on the line to the list of code elements that
                // carry it; here only the arm address is recognized and every other key is
                // skipped.
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        // Only the first occurrence's raw value is converted, here as int, by
                        // GetFunctionParameter together with the address name, and stored on the
                        // cycle under the same literal. First throws InvalidOperationException on
                        // an empty list, so each list must hold at least one element.
                        aG902Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        // Marking the element done records that this decoder consumed it; a second
                        // occurrence of the same address in the list is left not done.
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }
                });

            // G903 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G903_EvoDECO2032_ToolIndexing), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G903 reads seven addresses: the arm, the unit number and latch offset 2 as int,
                // and latch offsets 1, 3 and 4 and the manipulator move speed as double. Because
                // the tests form one else-if chain on a single key, each loop pass handles one
                // address at most.
                G903_EvoDECO2032_ToolIndexing aG903Function = (G903_EvoDECO2032_ToolIndexing)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG903Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_NUM_UNIT)
                        {
                        aG903Function.Cycle.SetParameter(Literals.PTO_NUM_UNIT, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_1)
                        {
                        // Example: a line carrying the arm, latch offset 1 and an address not
                        // tested here sets two parameters, an int and then a double, marks those
                        // two first elements done and leaves the third key untouched.
                        aG903Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_1, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_2)
                        {
                        aG903Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_3)
                        {
                        aG903Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_3, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_4)
                        {
                        aG903Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_4, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_MOVE_SPEED)
                        {
                        // The manipulator move speed is read as double for G903, as it is for
                        // G924, while the G920 decoder reads the same address as int, so each
                        // cycle receives its own value type.
                        aG903Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_MOVE_SPEED, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }
                });

            // G908 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G908_EvoDECO_CoolantManagement), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G908 converts all eleven addresses it recognizes as int, latch offset 2 and the
                // part length included.
                G908_EvoDECO_CoolantManagement aG908Function = (G908_EvoDECO_CoolantManagement)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PIPE_FEED_RIGHT_PRESSURE)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_PIPE_FEED_RIGHT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_LEFT_PRESSURE)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_LEFT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_RIGHT_PRESSURE)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_RIGHT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_COOLANT_COLLET_PRESSURE)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_COOLANT_COLLET_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_BACK)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_BACK, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_X3)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_X3, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SYNCHRONIZATION)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_SYNCHRONIZATION, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_2)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PART_LENGTH)
                        {
                        // The part length is read as int for G908, whereas the G923 decoder reads
                        // the same address as double.
                        aG908Function.Cycle.SetParameter(Literals.PTO_PART_LENGTH, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PIPE_FEED_LEFT_PRESSURE)
                        {
                        aG908Function.Cycle.SetParameter(Literals.PTO_PIPE_FEED_LEFT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }

                });

            // G919 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G919_ConditionalExtractionPart), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G919 reads only two addresses: the arm as int and the arm offset as double.
                G919_ConditionalExtractionPart aG919Function = (G919_ConditionalExtractionPart)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG919Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_ARM_OFFSET)
                        {
                        // The arm offset is a double for G919 but is converted as int in the G920
                        // and G945 decoders.
                        aG919Function.Cycle.SetParameter(Literals.PTO_ARM_OFFSET, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }

                });

            // G920 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G920_EvoDECO_AxesUsing), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G920 adds a conflict check ahead of the usual address branches; both steps run
                // for every address, independently of each other.
                G920_EvoDECO_AxesUsing aG920Function = (G920_EvoDECO_AxesUsing)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    // An address other than the three exempt literals that appears more than three
                    // times produces warnings; the test is Count > 3, so up to three occurrences
                    // pass silently. Example: four occurrences of latch offset 3 yield three
                    // warnings, for the second to fourth elements, while the first is still
                    // decoded below.
                    if (aCodeKvp.Key != Literals.PTO_PART_MANIPULATOR_MOVE && aCodeKvp.Key != Literals.PTO_SPINDLE_COOLANT_LEFT_PRESSURE && aCodeKvp.Key != Literals.PTO_NUM_ARMS && aCodeKvp.Value.Count > 3)
                        {
                        // Skip(1) leaves out the first element, the one a branch below may
                        // consume, so exactly one warning is raised per extra occurrence.
                        foreach (SyntaxAnalyserCodeElement aElement in aCodeKvp.Value.Skip(1))
                            {
                            // The warning is recorded through CurrentException, with the element's
                            // raw value as additional information; this step marks no element
                            // done.
                            this.CurrentException.AddAllLineException(new SyntaxException(Resources.Properties.Resources.WARN_CONFLICT_FUNCTION_OCCURRED, null) { AdditionalInformation = aElement.Value });
                            }
                        }

                    // Every G920 parameter, the arm offset and the manipulator move speed
                    // included, is converted as int.
                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_ARM_OFFSET)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_ARM_OFFSET, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_X1)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_X1, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SYNCHRONIZATION)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_SYNCHRONIZATION, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_3)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_3, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_4)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_4, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_MOVE_SPEED)
                        {
                        aG920Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_MOVE_SPEED, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }
                });

            // G923 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_EvoDECO2032_PartManipulatorManagement), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G923 recognizes sixteen addresses, all converted as int except the part length,
                // which is read as double; the arm is not among them.
                G923_EvoDECO2032_PartManipulatorManagement aG923Function = (G923_EvoDECO2032_PartManipulatorManagement)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_X2)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_X2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_Z2)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_Z2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_Y2)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_Y2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_Y3)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_Y3, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PIPE_FEED_RIGHT_PRESSURE)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_PIPE_FEED_RIGHT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_LEFT_PRESSURE)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_LEFT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_RIGHT_PRESSURE)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_RIGHT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_COOLANT_COLLET_PRESSURE)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_COOLANT_COLLET_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SPINDLE_COOLANT_BACK)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_SPINDLE_COOLANT_BACK, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_Z3)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_Z3, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_X3)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_X3, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_SYNCHRONIZATION)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_SYNCHRONIZATION, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_2)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_2, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PART_LENGTH)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_PART_LENGTH, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_PIPE_FEED_LEFT_PRESSURE)
                        {
                        aG923Function.Cycle.SetParameter(Literals.PTO_PIPE_FEED_LEFT_PRESSURE, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_AXIS_POS_1)
                        {
                        // The first axis position is the last branch; an address that matches none
                        // of the sixteen, the arm for example, is left unconsumed.
                        aG923Function.Cycle.SetParameter(Literals.PTO_AXIS_POS_1, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }
                });

            // G924 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G924_TakenPart), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G924 reads latch offset 1 as int and the manipulator move speed as double.
                G924_TakenPart aG924Function = (G924_TakenPart)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_LATCH_OFFSET_1)
                        {
                        aG924Function.Cycle.SetParameter(Literals.PTO_LATCH_OFFSET_1, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    // This is a separate if rather than else-if; as long as the two literals
                    // differ, at most one of the tests matches a given key, so the outcome is the
                    // same as a chain.
                    if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_MOVE_SPEED)
                        {
                        aG924Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_MOVE_SPEED, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }

                });

            // G944 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G944_EvoDECO2032_SwitchingSpindleTool), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G944 consumes only the arm address, converted as int.
                G944_EvoDECO2032_SwitchingSpindleTool aG944Function = (G944_EvoDECO2032_SwitchingSpindleTool)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG944Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }

                    }
                });

            // G945 function.
            functionDecoder.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G945_EvoDECO_CleaningBackSpindleManagement), (aFunction, aGDecode, _ProgramContext) =>
                {
                // G945 reads the arm and arm offset as int and the first manipulator X speed as
                // double.
                G945_EvoDECO_CleaningBackSpindleManagement aG945Function = (G945_EvoDECO_CleaningBackSpindleManagement)aFunction;
                foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> aCodeKvp in aGDecode)
                    {

                    if (aCodeKvp.Key == Literals.PTO_ARM)
                        {
                        aG945Function.Cycle.SetParameter(Literals.PTO_ARM, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_ARM_OFFSET)
                        {
                        aG945Function.Cycle.SetParameter(Literals.PTO_ARM_OFFSET, this.GetFunctionParameter<int>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    else if (aCodeKvp.Key == Literals.PTO_MANIPULATOR_SPEED_X1)
                        {
                        aG945Function.Cycle.SetParameter(Literals.PTO_MANIPULATOR_SPEED_X1, this.GetFunctionParameter<double>(aCodeKvp.Key, aCodeKvp.Value.First().Value));
                        aCodeKvp.Value.First().SetDone(true);
                        }
                    }
                });

            #endregion

            // The returned table holds the base decoders plus eleven added here, one for each G
            // class registered in GetLanguageSpecificGMainFunctions; the two G900 entries are
            // method groups bound to this instance.
            return functionDecoder;
        }

        /// <summary>
        /// Decodes the G900 PTO function.
        /// </summary>
        /// <param name="_Function">Function</param>
        /// <param name="_SyntaxCodeElements">Code elements</param>
        /// <param name="_ProgramContext">Program context</param>
        protected void DecodeG900C3PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast is the only step: no cycle parameter is set and no element of
            // _SyntaxCodeElements is marked done, so the addresses of a channel 3 G900 line stay
            // not done as far as this method goes. The cast still throws InvalidCastException when
            // handed any other function type.
            G900_C3_EvoDECO_InitializationProgram aG900Function = (G900_C3_EvoDECO_InitializationProgram)_Function;
        }

        /// <summary>
        /// Decodes the G900 back spindle PTO function.
        /// </summary>
        /// <param name="_Function">Function</param>
        /// <param name="_SyntaxCodeElements">Code elements</param>
        /// <param name="_ProgramContext">Program context</param>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Behaves like the channel 3 decoder, for the G900 registered on channel 4: the cast
            // is its only step, and no parameter is set and no element is marked done.
            G900_ChannelBackSpindle_InitializationProgram aG900Function = (G900_ChannelBackSpindle_InitializationProgram)_Function;
        }

        #endregion
    }
}
