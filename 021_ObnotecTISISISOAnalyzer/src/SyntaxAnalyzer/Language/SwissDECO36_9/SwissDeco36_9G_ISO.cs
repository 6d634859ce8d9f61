/*
 * Sets up a three-channel Swiss-machine ISO language variant by extending three hooks of its base
 * class: preset global real variables, extra G functions registered per channel, and decoders that
 * copy parsed program words into those function objects. GetLanguageSpecificGMainFunctions files a
 * function instance under a call name in a channel table, and GetLanguageSpecificFunctionDecoders
 * maps each instance's runtime type to one of the private Decode methods. Each Decode method
 * receives the function object and its code elements grouped by address key. Every override starts
 * from the base result and adds to it, so the base must not already hold the names or types added
 * here, or Dictionary.Add throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9
{
    public partial class SwissDeco36_9G_ISO : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// Passes the channel count and feature set straight to the base and adds no state of its
        /// own here.
        /// </summary>
        public SwissDeco36_9G_ISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel,
            _Features)
        {

        }

        /// <summary>
        /// Presets numbered global real variables for a program, converting some of them with a
        /// unit divisor and leaving the others unit-independent.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
        {
            // The base runs first, so its variables are in place before the entries below are
            // written, and these writes come last for any number both of them set.
            base.InitProgramVariables(_Variables, _Unit);

            // Divisor for the scaled entries below: 1000 in the default case, so that a value of
            // 1000 becomes 1.
            double Div = 1000;

            // Only the Inche unit changes the divisor. Every other EnumUnit value keeps 1000.
            if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.Inche)
            {
                Div = 25.4;
            }

            // Entries 33008 to 33012 are stored as written, with no divisor, so they are identical
            // in every unit.
            _Variables.Variables.Set(33008, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 25));
            _Variables.Variables.Set(33009, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 5));
            _Variables.Variables.Set(33010, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 13));
            _Variables.Variables.Set(33011, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 30));
            _Variables.Variables.Set(33012, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 5));
            // Because Div is a double, the integer literal is divided in floating point, so no
            // truncation occurs. With metric units 8 / 1000 gives 0.008. With inches 8 / 25.4
            // gives about 0.315.
            _Variables.Variables.Set(33013, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(8 / Div)));
            // Large scaled constants follow the same rule. For example, 2540000 / 1000 gives 2540
            // in the default case, and 2540000 / 25.4 gives 100000 for inches.
            _Variables.Variables.Set(33014, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(7111000 / Div)));
            _Variables.Variables.Set(33015, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(5080000 / Div)));
            _Variables.Variables.Set(33016, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(2540000 / Div)));
            _Variables.Variables.Set(33017, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(50800 / Div)));
            // The many entries built from 1000 / Div hold 1 in the default case and about 39.37
            // for inches.
            _Variables.Variables.Set(33018, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33019, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            // This entry and 33022 keep 1000 in every unit, unlike their scaled neighbours 33021
            // and 33023. Changing whether an entry uses Div changes its value only for inch
            // programs.
            _Variables.Variables.Set(33020, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 1000));
            _Variables.Variables.Set(33021, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33022, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 1000));
            _Variables.Variables.Set(33023, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            // 33024, 33026 and 33027 are unscaled, while 33025 between them is divided by Div.
            // Metric gives 508, inches give 20000.
            _Variables.Variables.Set(33024, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 678000));
            _Variables.Variables.Set(33025, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(508000 / Div)));
            _Variables.Variables.Set(33026, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 338000));
            _Variables.Variables.Set(33027, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 167000));
            // 360 / 1000 gives 0.36, and 360 / 25.4 gives about 14.17. 270 on the next line gives
            // 0.27 and about 10.63.
            _Variables.Variables.Set(33028, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(360 / Div)));
            _Variables.Variables.Set(33029, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(270 / Div)));
            _Variables.Variables.Set(33030, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33031, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33032, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33033, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 1000));
            _Variables.Variables.Set(33034, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 1000));
            _Variables.Variables.Set(33035, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 1000));
            // The 4000 entries stay unscaled except 33038, which gives 4 in the default case and
            // about 157.48 for inches.
            _Variables.Variables.Set(33036, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 4000));
            _Variables.Variables.Set(33037, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 4000));
            _Variables.Variables.Set(33038, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(4000 / Div)));
            _Variables.Variables.Set(33039, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 4000));
            _Variables.Variables.Set(33040, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 4000));
            _Variables.Variables.Set(33041, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 4000));
            // Zero entries are written explicitly, so these numbers exist with value 0 in every
            // unit.
            _Variables.Variables.Set(33042, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33043, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33044, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33045, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33046, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33047, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33048, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33049, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33050, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33051, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33052, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33053, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33054, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33055, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33056, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33057, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33058, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33059, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33060, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33061, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33062, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33063, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33064, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33065, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33066, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33067, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33068, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33069, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
            _Variables.Variables.Set(33070, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            _Variables.Variables.Set(33071, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, 0));
            // 33072 is the last preset. The range written here runs without gaps from 33008 to
            // 33072.
            _Variables.Variables.Set(33072, new Interpreter.Data.Variable(Interpreter.Data.Variable.EnumType.realGlobalVariable, (double)(1000 / Div)));
        }

        /// <summary>
        /// Extends the base table of G functions. Negative keys -1, -2 and -3 hold entries for one
        /// channel each, and positive keys that are multiples of 4, up to _NbChannel, receive the
        /// repeated entries.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, Functions.IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The returned base table is changed in place and returned. It must already hold keys
            // -1, -2 and -3 and each multiple of 4 reached by the loop below, or the indexer
            // throws KeyNotFoundException.
            Dictionary<int, Dictionary<string, Functions.IInterpretableFunction>> fun =
                            base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Separate staging dictionaries let each channel receive its own instance under a
            // shared call name before everything is merged into the base table.
            Dictionary<string, Functions.IInterpretableFunction> channel1 = new Dictionary<string, Functions.IInterpretableFunction>();
            Dictionary<string, Functions.IInterpretableFunction> channel2 = new Dictionary<string, Functions.IInterpretableFunction>();
            Dictionary<string, Functions.IInterpretableFunction> channel3 = new Dictionary<string, Functions.IInterpretableFunction>();
            // Entries here go to every key visited by the loop at the end, rather than to one
            // negative channel key.
            Dictionary<string, Functions.IInterpretableFunction> repeatedChannels = new Dictionary<string, Functions.IInterpretableFunction>();

            // This one G908 instance is the object added under every repeated key, so all of those
            // keys refer to the same function object.
            repeatedChannels.Add("G908", new G908_PP_SwissDECO_CoolantManagement());
            // All three channels use the same call name but receive the class for their own
            // channel. Which object runs depends on the channel table the name is looked up in.
            channel1.Add("CallAxisForSwitchingSynchronizedChannel1", new CallAxisForSwitchingSynchronizedChannel1());
            channel2.Add("CallAxisForSwitchingSynchronizedChannel1", new CallAxisForSwitchingSynchronizedChannel2());
            channel3.Add("CallAxisForSwitchingSynchronizedChannel1", new CallAxisForSwitchingSynchronizedChannel3());
            // The free-axis call follows the same pattern: one shared name, with the Channel1,
            // Channel2 and Channel3 classes for the three channels.
            channel1.Add("FreeAxisForSwitchingSynchronizedChannel1", new FreeAxisForSwitchingSynchronizedChannel1());
            channel2.Add("FreeAxisForSwitchingSynchronizedChannel1", new FreeAxisForSwitchingSynchronizedChannel2());
            channel3.Add("FreeAxisForSwitchingSynchronizedChannel1", new FreeAxisForSwitchingSynchronizedChannel3());
            // G923 is registered for channels -1 and -3 only, with a separate instance each, so
            // channel -2 gets nothing from this file for that name.
            channel1.Add("G923", new G923_PP_SwissDECO_PartManipulatorManagement());
            channel3.Add("G923", new G923_PP_SwissDECO_PartManipulatorManagement());

            // Merging uses Add, so a name already present in the base entry for that channel
            // throws ArgumentException instead of being replaced.
            foreach (var item in channel1)
            {
                fun[-1].Add(item.Key, item.Value);
            }
            foreach (var item in channel2)
            {
                fun[-2].Add(item.Key, item.Value);
            }
            foreach (var item in channel3)
            {
                fun[-3].Add(item.Key, item.Value);
            }

            // The loop starts at 4 and steps by 4. With _NbChannel = 3 it does not run. With 8 it
            // visits 4 and 8. With 11 it still visits only 4 and 8.
            for (int i = 4; i <= _NbChannel; i += 4)
            {
                foreach (var item in repeatedChannels)
                {
                    // Add throws if the base already placed G908 under this key.
                    fun[i].Add(item.Key, item.Value);
                }
            }

            // Returns the same dictionary object the base produced, now holding the additions.
            return fun;
        }

        /// <summary>
        /// Ties each function class registered above to the decoder that fills it from parsed code
        /// elements. The lookup is by exact runtime type, so every concrete class needs its own
        /// entry.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starts from the base decoders. Adding a type the base already maps would throw
            // ArgumentException.
            Dictionary<Type, FunctionDecoder> Dict = base.GetLanguageSpecificFunctionDecoders();

            // The G908 instance shared by all repeated keys is decoded here, by the one coolant
            // decoder.
            Dict.Add(typeof(G908_PP_SwissDECO_CoolantManagement), new FunctionDecoder(DecodeCoolantManagement));
            // The three channel classes for the call map to one decoder, which works through their
            // common AxisSwitchingSynchronizedBase type.
            Dict.Add(typeof(CallAxisForSwitchingSynchronizedChannel1), new FunctionDecoder(DecodeCallAxisForSwitching));
            Dict.Add(typeof(CallAxisForSwitchingSynchronizedChannel2), new FunctionDecoder(DecodeCallAxisForSwitching));
            Dict.Add(typeof(CallAxisForSwitchingSynchronizedChannel3), new FunctionDecoder(DecodeCallAxisForSwitching));
            // The free-axis classes likewise share one decoder. Its body currently matches
            // DecodeCallAxisForSwitching, so a change to one may need the same change in the
            // other.
            Dict.Add(typeof(FreeAxisForSwitchingSynchronizedChannel1), new FunctionDecoder(DecodeFreeAxisForSwitching));
            Dict.Add(typeof(FreeAxisForSwitchingSynchronizedChannel2), new FunctionDecoder(DecodeFreeAxisForSwitching));
            Dict.Add(typeof(FreeAxisForSwitchingSynchronizedChannel3), new FunctionDecoder(DecodeFreeAxisForSwitching));
            // One entry covers both G923 instances, because they share a type.
            Dict.Add(typeof(G923_PP_SwissDECO_PartManipulatorManagement), new FunctionDecoder(DecodePartManipulatorManagement));

            return Dict;
        }

        /// <summary>
        /// Copies recognised address words of a G908 call into the function's Parameters, parsed as
        /// int. Unlike the axis-switching decoders, it fills no defaults, so an address missing
        /// from the program stays absent or unchanged in Parameters.
        /// </summary>
        private void DecodeCoolantManagement(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodeElements,
            ProgramContext _ProgramContext)
        {
            // The hard cast throws InvalidCastException if this decoder is ever registered for
            // another type.
            G908_PP_SwissDECO_CoolantManagement CoolantManagement
                = (G908_PP_SwissDECO_CoolantManagement)_Function;

            // Each key is an address such as "P3", and its list holds the code elements written
            // with that address. Only the first element of each list is read.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCodeElements)
            {
                switch (item.Key)
                {
                    // Every case has the same shape: parse the first element as int under its
                    // address name, store it under the same key, and mark that element used. An
                    // empty list would make First() throw.
                    case ("P3"):
                        CoolantManagement.Parameters["P3"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        // Only the consumed element is flagged. Later elements for the same
                        // address, and keys with no case here such as P12 or P25, are left with
                        // IsUsed unchanged.
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P5"):
                        CoolantManagement.Parameters["P5"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P9"):
                        CoolantManagement.Parameters["P9"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("PA"):
                        CoolantManagement.Parameters["PA"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("PB"):
                        CoolantManagement.Parameters["PB"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("PC"):
                        CoolantManagement.Parameters["PC"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // P20 to P22 and P13 to P16 are also decoded by
                    // DecodePartManipulatorManagement, but each decoder writes into its own
                    // function's Parameters.
                    case ("P20"):
                        CoolantManagement.Parameters["P20"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P21"):
                        CoolantManagement.Parameters["P21"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P22"):
                        CoolantManagement.Parameters["P22"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P13"):
                        CoolantManagement.Parameters["P13"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P14"):
                        CoolantManagement.Parameters["P14"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P15"):
                        CoolantManagement.Parameters["P15"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P16"):
                        CoolantManagement.Parameters["P16"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P23"):
                        CoolantManagement.Parameters["P23"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P26"):
                        CoolantManagement.Parameters["P26"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P28"):
                        CoolantManagement.Parameters["P28"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P31"):
                        CoolantManagement.Parameters["P31"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // P24 is read as int here, while the part-manipulator decoder reads the same
                    // address as double.
                    case ("P24"):
                        CoolantManagement.Parameters["P24"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P32"):
                        CoolantManagement.Parameters["P32"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Fills the axis-switching parameters from the call's words, then falls back to the
        /// language default for any parameter the program did not give, so after this method every
        /// listed parameter is set.
        /// </summary>
        private void DecodeCallAxisForSwitching(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodeElements,
            ProgramContext _ProgramContext)
        {
            // Cast to the shared base type, so one decoder serves the Channel1, Channel2 and
            // Channel3 classes.
            AxisSwitchingSynchronizedBase Function
                = (AxisSwitchingSynchronizedBase)_Function;

            // Only the first element of each address list is parsed as int and marked used.
            // Addresses with no case are skipped without being marked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCodeElements)
            {
                switch (item.Key)
                {
                    // P34, P35, P36, P9 and P25 go to setters of the same name, and a set value
                    // makes the matching IsSet check below false.
                    case ("P34"):
                        Function.AssignmentP34(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P35"):
                        Function.AssignmentP35(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P36"):
                        Function.AssignmentP36(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    // Address P3 is stored through AssignmentAux3 and P5 through AssignmentAux5,
                    // not through setters with the address name. The defaults below keep the same
                    // pairing.
                    case ("P3"):
                        Function.AssignmentAux3(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P5"):
                        Function.AssignmentAux5(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P9"):
                        Function.AssignmentP9(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P25"):
                        Function.AssignmentP25(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                }
            }

            // The defaults step must run after the loop. Run before it, a default would set IsSet,
            // and it would then be overwritten by program values, not be kept only as a fallback.
            if (!Function.P34.IsSet)
                Function.AssignmentP34(GetDefaultParameterValue("P34"));
            if (!Function.P35.IsSet)
                Function.AssignmentP35(GetDefaultParameterValue("P35"));
            if (!Function.P36.IsSet)
                Function.AssignmentP36(GetDefaultParameterValue("P36"));
            // The default for Aux3 is looked up under the program address "P3", not under the
            // property name.
            if (!Function.Aux3.IsSet)
                Function.AssignmentAux3(GetDefaultParameterValue("P3"));
            if (!Function.Aux5.IsSet)
                Function.AssignmentAux5(GetDefaultParameterValue("P5"));
            if (!Function.P9.IsSet)
                Function.AssignmentP9(GetDefaultParameterValue("P9"));
            // The last fallback. A program that writes none of the seven addresses gets default
            // values for all of them.
            if (!Function.P25.IsSet)
                Function.AssignmentP25(GetDefaultParameterValue("P25"));
        }

        /// <summary>
        /// Same decoding as DecodeCallAxisForSwitching: the same seven addresses, the same mapping
        /// of P3 and P5 to the Aux setters, and the same fill from defaults afterwards. Only the
        /// function classes registered against it differ.
        /// </summary>
        private void DecodeFreeAxisForSwitching(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodeElements,
            ProgramContext _ProgramContext)
        {
            // Works on any AxisSwitchingSynchronizedBase, and a different type throws
            // InvalidCastException.
            AxisSwitchingSynchronizedBase Function
                = (AxisSwitchingSynchronizedBase)_Function;

            // As in the call decoder, only the first element per address is consumed and marked
            // used.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCodeElements)
            {
                switch (item.Key)
                {
                    case ("P34"):
                        Function.AssignmentP34(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P35"):
                        Function.AssignmentP35(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P36"):
                        Function.AssignmentP36(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    // P3 and P5 again go to Aux3 and Aux5.
                    case ("P3"):
                        Function.AssignmentAux3(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P5"):
                        Function.AssignmentAux5(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P9"):
                        Function.AssignmentP9(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P25"):
                        Function.AssignmentP25(GetFunctionParameter<int>(item.Key, item.Value.First().Value));
                        item.Value.First().IsUsed = true;
                        break;
                }
            }

            // Defaults apply only to parameters the loop left unset, so explicit program values
            // are never replaced.
            if (!Function.P34.IsSet)
                Function.AssignmentP34(GetDefaultParameterValue("P34"));
            if (!Function.P35.IsSet)
                Function.AssignmentP35(GetDefaultParameterValue("P35"));
            if (!Function.P36.IsSet)
                Function.AssignmentP36(GetDefaultParameterValue("P36"));
            if (!Function.Aux3.IsSet)
                Function.AssignmentAux3(GetDefaultParameterValue("P3"));
            if (!Function.Aux5.IsSet)
                Function.AssignmentAux5(GetDefaultParameterValue("P5"));
            if (!Function.P9.IsSet)
                Function.AssignmentP9(GetDefaultParameterValue("P9"));
            if (!Function.P25.IsSet)
                Function.AssignmentP25(GetDefaultParameterValue("P25"));
        }

        /// <summary>
        /// Copies part-manipulator words of a G923 call into the function's Parameters, with no
        /// defaults afterwards. The shared instance type means both registered channels decode the
        /// same way.
        /// </summary>
        private void DecodePartManipulatorManagement(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionCodeElements,
            ProgramContext _ProgramContext)
        {
            // The hard cast fails for anything that is not a
            // G923_PP_SwissDECO_PartManipulatorManagement.
            G923_PP_SwissDECO_PartManipulatorManagement Function
                = (G923_PP_SwissDECO_PartManipulatorManagement)_Function;

            // Only the first element of each address list is used. P3, P5 and P9 have no case
            // here, so they are ignored and stay unmarked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in _FunctionCodeElements)
            {
                switch (item.Key)
                {
                    // Each case parses the first element under its address name, stores it under
                    // the same key, and marks that element used. First() throws if the list is
                    // empty.
                    case ("P20"):
                        Function.Parameters["P20"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P21"):
                        Function.Parameters["P21"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P22"):
                        Function.Parameters["P22"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // P12 is decoded only here, not by the coolant decoder.
                    case ("P12"):
                        Function.Parameters["P12"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P13"):
                        Function.Parameters["P13"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P14"):
                        Function.Parameters["P14"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P15"):
                        Function.Parameters["P15"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P16"):
                        Function.Parameters["P16"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P23"):
                        Function.Parameters["P23"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P24"):
                        // P24 is the only address parsed as double in this file, so a fractional
                        // value such as 2.5 is accepted here, while every other address goes
                        // through the int parse.
                        Function.Parameters["P24"] = GetFunctionParameter<double>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // P25 goes into the Parameters dictionary here, whereas the axis-switching
                    // decoders pass it through AssignmentP25.
                    case ("P25"):
                        Function.Parameters["P25"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P26"):
                        Function.Parameters["P26"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P28"):
                        Function.Parameters["P28"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P31"):
                        Function.Parameters["P31"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    case ("P32"):
                        Function.Parameters["P32"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                    // P33 is decoded only by this method.
                    case ("P33"):
                        Function.Parameters["P33"] = GetFunctionParameter<int>(item.Key, item.Value.First().Value);
                        item.Value.First().IsUsed = true;
                        break;
                }
            }
        }
    }

}
