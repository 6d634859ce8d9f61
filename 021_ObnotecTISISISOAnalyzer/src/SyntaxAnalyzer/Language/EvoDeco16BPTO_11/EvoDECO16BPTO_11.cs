/*
 * Extends PtoLanguageBase with one machine's set of interpretable functions and the methods that
 * read their parameters. Each override first takes the base result and then adds to it, so a name
 * or type the base already holds makes Dictionary.Add throw ArgumentException. M auxiliary entries
 * are merged into channels 1 through _NbChannel. G main entries go to keys 3 and 4 and to channels
 * 1 through _NbChannel, and each specific G function class is paired with its own decoder. The
 * decoders read the first element of each recognised parameter name, convert it to int or double
 * into the function's Parameters, and mark that element decoded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16BPTO_11
{
    public partial class EvoDECO16BPTO_11 : PtoLanguageBase
    {
        /// <summary>
        /// Adds no state of its own; the channel count and feature set go to the base constructor
        /// as given.
        /// </summary>
        public EvoDECO16BPTO_11(int _NbChannel, FeaturesManagementBase _Features)
            : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Lets the base write its default variables first, then sets four entries of channel 1, so
        /// these four values are the last ones this method writes, whatever the base stored under
        /// the same ids.
        /// </summary>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            base.InitProgramVariables(_Variables, _Unit);
            // Each call stores a VariableValue built from (1, 1, "") under one id of Channels[1];
            // the ids are used as given and all four get the same value.
            _Variables.Channels[1].SetVariableValue(69860, new VariableValue(1, 1, ""));
            _Variables.Channels[1].SetVariableValue(69880, new VariableValue(1, 1, ""));
            _Variables.Channels[1].SetVariableValue(69900, new VariableValue(1, 1, ""));
            _Variables.Channels[1].SetVariableValue(69920, new VariableValue(1, 1, ""));
        }

        /// <summary>
        /// Builds one name-to-function map and merges it into the base per-channel M auxiliary
        /// table for channels 1 to _NbChannel. Most names get a plain MAuxFunction, while MainUTH
        /// gets M03_SpindleDirectRotation and the synchro camera and user variable names each get
        /// their own function class.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // The base table is changed in place and returned, so channels the base left out are
            // filled in below and channels it filled are extended.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> lMAux = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // One map holding one function object per name; every channel that receives these
            // entries shares the same function instances, whichever branch below adds them.
            Dictionary<string, IInterpretableFunction> lCurrentFunction = new Dictionary<string, IInterpretableFunction>();
            lCurrentFunction.Add(DefaultFunctionNames.Tool.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.ToolGroup.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.S.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.Feed.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.F.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.OpenedWorkPiece.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.G23.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.G24.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.G25.ToString(), new MAuxFunction());
            // MainUTH is the only name here bound to M03_SpindleDirectRotation; the surrounding
            // names use the generic MAuxFunction.
            lCurrentFunction.Add(DefaultFunctionNames.MainUTH.ToString(), new M03_SpindleDirectRotation());
            lCurrentFunction.Add(DefaultFunctionNames.MainUFH.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.MainUZH.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.OpSynchroState.ToString(), new MAuxFunction());
            lCurrentFunction.Add(DefaultFunctionNames.SynchroCameraAngle.ToString(), new SynchroCameraAngleFunction());
            lCurrentFunction.Add(DefaultFunctionNames.SynchroCameraOpNumber.ToString(), new SynchroCameraOpNumberFunction());
            lCurrentFunction.Add(DefaultFunctionNames.UserVar1.ToString(), new UserVar1Function());
            lCurrentFunction.Add(DefaultFunctionNames.UserVar2.ToString(), new UserVar2Function());

            // Channels are numbered from 1, so with _NbChannel 3 the loop visits keys 1, 2 and 3;
            // a key 0 or keys above _NbChannel in the base table are left untouched.
            for (int i = 1; i <= _NbChannel; i++)
            {
                if (!lMAux.ContainsKey(i))
                {
                    // The map object itself is stored, not a copy, so each channel added here
                    // points at lCurrentFunction, and a later Add on one of them shows up on all
                    // of them.
                    lMAux.Add(i, lCurrentFunction);
                }
                else
                {
                    // For a channel the base already filled, the entries are added one by one. If
                    // that channel's map is a Dictionary, a name the base already registered makes
                    // Add throw ArgumentException, and entries added before the failing one stay
                    // in place.
                    foreach (var lElementCurrentFunction in lCurrentFunction)
                    {
                        lMAux[i].Add(lElementCurrentFunction);
                    }

                }
            }

            // The returned table holds the base entries plus the names above for every channel
            // from 1 to _NbChannel.
            return lMAux;
        }

        /// <summary>
        /// Merges a per-channel map into the base G auxiliary table for channels 1 to _NbChannel.
        /// The map is created empty and nothing is added to it, so the inner loop body never runs,
        /// lGAux[i] is never indexed, and the base result is returned unchanged.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> lGAux = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // Any entry put here is appended to lGAux[i] for each channel. That requires the base
            // table to hold every key from 1 to _NbChannel, because the indexer throws
            // KeyNotFoundException for a missing key.
            Dictionary<string, IInterpretableFunction> lCurrentFunction = new Dictionary<string, IInterpretableFunction>();
            for (int i = 1; i <= _NbChannel; i++)
            {
                foreach (var lElementCurrentFunction in lCurrentFunction)
                {
                    lGAux[i].Add(lElementCurrentFunction);
                }
            }

            return lGAux;
        }

        /// <summary>
        /// Adds G main functions in two ways: four group maps go to the fixed keys 1, 2, 3 and 4,
        /// and lGProcessHorizontalSpindle goes to every channel from 1 to _NbChannel. lGProcess and
        /// lGMachine stay empty, so keys 1 and 2 are indexed only through the per-channel loop,
        /// while keys 3 and 4 are indexed regardless of _NbChannel.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base table is extended in place; the same object is returned at the end.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> lGMain = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Group maps keyed by function name; the map a function is placed in decides which
            // table keys receive it.
            Dictionary<string, IInterpretableFunction> lGProcess = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMachine = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMachineChannel = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGMachineAndOrChannel = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> lGProcessHorizontalSpindle = new Dictionary<string, IInterpretableFunction>();

            // G900 is registered under two classes: key 3 gets the C3 variant and key 4 the back
            // spindle variant. Each class has its own entry in
            // GetLanguageSpecificFunctionDecoders.
            lGMachineChannel.Add(DefaultFunctionNames.G900.ToString(), new G900_C3_EvoDECO_InitializationProgram());
            lGMachineAndOrChannel.Add(DefaultFunctionNames.G900.ToString(), new G900_ChannelBackSpindle_InitializationProgram());
            // None of the names in lGProcessHorizontalSpindle appear in the key 3 or key 4 maps,
            // so adding both to those keys does not collide within this method.
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G902.ToString(), new G902_EvoDECO16_CheckOperationSensor());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G903.ToString(), new G903_EvoDECO16_ToolIndexing());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G908.ToString(), new G908_EvoDECO_CoolantManagement());
            lGMachineAndOrChannel.Add(DefaultFunctionNames.G919.ToString(), new G919_ConditionalExtractionPart());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G920.ToString(), new G920_EvoDECO_AxesUsing());
            lGMachineAndOrChannel.Add(DefaultFunctionNames.G923.ToString(), new G923_EvoDECO16_PartManipulatorManagement());
            lGMachineAndOrChannel.Add(DefaultFunctionNames.G924.ToString(), new G924_TakenPart());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G945.ToString(), new G945_EvoDECO_CleaningBackSpindleManagement());
            // G901, G909, G935 and AUX1 to AUX3 are bound to a plain GFunction and have no entry
            // in the decoder table below, so this class reads none of their parameters.
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G901.ToString(), new GFunction());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G909.ToString(), new GFunction());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.G935.ToString(), new GFunction());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.AUX1.ToString(), new GFunction());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.AUX2.ToString(), new GFunction());
            lGProcessHorizontalSpindle.Add(DefaultFunctionNames.AUX3.ToString(), new GFunction());

            // lGProcess is empty, so this loop adds nothing and lGMain[1] is not indexed here.
            foreach (var lElementFunction in lGProcess)
            {
                lGMain[1].Add(lElementFunction.Key, lElementFunction.Value);
            }

            foreach (var lElementFunction in lGMachine)
            {
                lGMain[2].Add(lElementFunction.Key, lElementFunction.Value);
            }

            // Keys 3 and 4 are indexed directly, so the base table must contain them even when
            // _NbChannel is smaller than 4; a missing key throws KeyNotFoundException.
            foreach (var lElementFunction in lGMachineChannel)
            {
                lGMain[3].Add(lElementFunction.Key, lElementFunction.Value);
            }

            foreach (var lElementFunction in lGMachineAndOrChannel)
            {
                lGMain[4].Add(lElementFunction.Key, lElementFunction.Value);
            }

            // Each channel receives the same function instances from lGProcessHorizontalSpindle.
            // Only the entries are copied in, not the map, so later changes to
            // lGProcessHorizontalSpindle would not reach the channels.
            for (int i = 1; i <= _NbChannel; i++)
            {
                foreach (var lElementFunction in lGProcessHorizontalSpindle)
                {
                    // A name already present for that channel, from the base or from the key 3 and
                    // key 4 groups above, makes Add throw ArgumentException.
                    lGMain[i].Add(lElementFunction.Key, lElementFunction.Value);
                }
            }

            return lGMain;
        }

        /// <summary>
        /// Pairs each specific G function class with the method that reads its parameters. Add
        /// throws ArgumentException if the base already maps one of these types.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // The base decoders stay in the returned table; this method only appends to it.
            Dictionary<Type, FunctionDecoder> lFunctionDecoders = base.GetLanguageSpecificFunctionDecoders();

            // The two G900 classes are separate keys, matching the two G900 registrations on keys
            // 3 and 4 above.
            lFunctionDecoders.Add(typeof(G900_C3_EvoDECO_InitializationProgram), new FunctionDecoder(DecodeG900C3PTOFunction));
            lFunctionDecoders.Add(typeof(G900_ChannelBackSpindle_InitializationProgram), new FunctionDecoder(DecodeG900BackSpindlePTOFunction));
            lFunctionDecoders.Add(typeof(G902_EvoDECO16_CheckOperationSensor), new FunctionDecoder(DecodeG902EvoDECO16_CheckOperationSensor));
            lFunctionDecoders.Add(typeof(G903_EvoDECO16_ToolIndexing), new FunctionDecoder(DecodeG903_EvoDECO16_ToolIndexing));
            lFunctionDecoders.Add(typeof(G908_EvoDECO_CoolantManagement), new FunctionDecoder(DecodeG908_EvoDECO_CoolantManagement));
            lFunctionDecoders.Add(typeof(G919_ConditionalExtractionPart), new FunctionDecoder(DecodeG919_ConditionalExtractionPart));
            lFunctionDecoders.Add(typeof(G920_EvoDECO_AxesUsing), new FunctionDecoder(DecodeG920_EvoDECO_AxesUsing));
            lFunctionDecoders.Add(typeof(G923_EvoDECO16_PartManipulatorManagement), new FunctionDecoder(DecodeG923_EvoDECO16_PartManipulatorManagement));
            lFunctionDecoders.Add(typeof(G924_TakenPart), new FunctionDecoder(DecodeG924_TakenPart));
            lFunctionDecoders.Add(typeof(G945_EvoDECO_CleaningBackSpindleManagement), new FunctionDecoder(DecodeG945_EvoDECO_CleaningBackSpindleManagement));
            return lFunctionDecoders;
        }

        /// <summary>
        /// Casts to the C3 G900 type, which throws InvalidCastException for any other function
        /// object. No parameter element is read or marked decoded here.
        /// </summary>
        protected void DecodeG900C3PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G900_C3_EvoDECO_InitializationProgram lFunction = (G900_C3_EvoDECO_InitializationProgram)_Function;
        }

        /// <summary>
        /// Casts to the back spindle G900 type, which throws InvalidCastException for any other
        /// function. No parameter element is read or marked decoded.
        /// </summary>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G900_ChannelBackSpindle_InitializationProgram lFunction = (G900_ChannelBackSpindle_InitializationProgram)_Function;

        }

        /// <summary>
        /// Reads PX as an int from the first element of its group and marks that element decoded.
        /// Other names, and any second or later PX element, keep their IsDecoded value unchanged.
        /// </summary>
        private void DecodeG902EvoDECO16_CheckOperationSensor(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G902_EvoDECO16_CheckOperationSensor lFunction = (G902_EvoDECO16_CheckOperationSensor)_Function;

            // Each key of _SyntaxCodeElements is a parameter name compared with
            // DefaultFunctionNames strings, and each value is the list of code elements found for
            // that name.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    // GetFunctionParameter receives the name and the element Id, and its result
                    // replaces any earlier PX value in Parameters. First() throws
                    // InvalidOperationException if the list is empty.
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    // Only the first element is marked decoded; later elements in the same list
                    // keep their previous IsDecoded value.
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Reads up to seven names. PX, ToolTurret and PH become int, while TakenPart, PD, PB and
        /// PA become double. Example: a block with PX and PD groups stores Parameters["PX"] as an
        /// int and Parameters["PD"] as a double, and marks the first element of each group decoded.
        /// </summary>
        private void DecodeG903_EvoDECO16_ToolIndexing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G903_EvoDECO16_ToolIndexing lFunction = (G903_EvoDECO16_ToolIndexing)_Function;

            // The else-if chain stops at the first matching name. A key equals at most one of
            // these enum names, so the order of the branches does not change the result.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    // The value goes into the function's Parameters under the same string it was
                    // matched on, so readers of Parameters must use
                    // DefaultFunctionNames.PX.ToString() as the key.
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.ToolTurret.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.ToolTurret.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.TakenPart.ToString())
                {
                    // TakenPart is read as double in this decoder.
                    lFunction.Parameters[DefaultFunctionNames.TakenPart.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PH.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PH.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PD.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PD.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PB.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PB.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PA.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PA.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Reads eleven names, each converted to int: PX, N, AxeNumLogic, Q, U, R, X2, Position,
        /// PH, P and E. Unlisted names are skipped and keep their IsDecoded value.
        /// </summary>
        private void DecodeG908_EvoDECO_CoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G908_EvoDECO_CoolantManagement lFunction = (G908_EvoDECO_CoolantManagement)_Function;

            // Each recognised name is handled independently, so a block that gives only some of
            // these names fills only those Parameters entries.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    // As in the other decoders, only the first element of the group is converted;
                    // repeated elements are neither read nor reported.
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.N.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.N.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.AxeNumLogic.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.AxeNumLogic.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Q.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Q.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.U.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.U.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.R.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.R.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.X2.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.X2.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Position.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Position.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PH.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PH.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.P.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.P.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.E.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.E.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// PX is read as int and PZ as double; every other name is left untouched.
        /// </summary>
        private void DecodeG919_ConditionalExtractionPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G919_ConditionalExtractionPart lFunction = (G919_ConditionalExtractionPart)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    // The first PX element's Id is what GetFunctionParameter resolves; a list with
                    // no elements makes First() throw InvalidOperationException.
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PZ.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PZ.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Checks for repeated parameters before decoding, recording each repeat as a warning
        /// rather than stopping, then reads seven names as int.
        /// </summary>
        private void DecodeG920_EvoDECO_AxesUsing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G920_EvoDECO_AxesUsing lFunction = (G920_EvoDECO_AxesUsing)_Function;

            // The warning check and the decode step run for each key in turn, so a repeated key is
            // both reported and decoded from its first element.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                // PJ, AxeNumLogic and AxeType may appear several times without a warning. This
                // method has no decode branch for them, so none of their elements is marked
                // decoded here.
                if (lElementSyntaxCodeElements.Key != DefaultFunctionNames.PJ.ToString()
                    && lElementSyntaxCodeElements.Key != DefaultFunctionNames.AxeNumLogic.ToString()
                    && lElementSyntaxCodeElements.Key != DefaultFunctionNames.AxeType.ToString())
                {
                    // A group with a single element produces no warning; the check applies to any
                    // other name, including names this method does not decode.
                    if (lElementSyntaxCodeElements.Value.Count > 1)
                    {
                        // Skip(1) leaves the first element for decoding, and each further element
                        // gets its own warning. Example: a PX group of three elements yields two
                        // warnings carrying the Ids of the second and third, and only the first is
                        // decoded.
                        foreach (SyntaxAnalyserCodeElement lElement in lElementSyntaxCodeElements.Value.Skip(1))
                        {
                            // The Id is set after construction so the warning points at the
                            // repeated element rather than at the function.
                            SyntaxException lSyntaxException = new SyntaxException(ExceptionResource.INCOHERENT_NUMBER_OF_AXIS_SELECTED, null);
                            lSyntaxException.CodeElementId = lElement.Id;
                            // The warning is appended to the inherited SyntaxWarnings collection
                            // and decoding of this key continues below.
                            SyntaxWarnings.Add(lSyntaxException);
                        }
                    }
                }

                // PX, PZ, PC, Position, PD, PB and PA are read as int in this decoder. A key
                // outside this list still gets the repeat check above but stays undecoded.
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PZ.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PZ.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PC.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PC.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Position.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Position.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PD.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PD.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PB.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PB.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PA.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PA.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Reads fourteen names: X, V, W, Y, N, AxeNumLogic, Q, U, R, X1, X2, E and Z as int, and P
        /// as double.
        /// </summary>
        private void DecodeG923_EvoDECO16_PartManipulatorManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G923_EvoDECO16_PartManipulatorManagement lFunction = (G923_EvoDECO16_PartManipulatorManagement)_Function;

            // There is no repeat check in this decoder; for every recognised name only the first
            // element is read and marked.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.X.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.X.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.V.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.V.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.W.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.W.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Y.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Y.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.N.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.N.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.AxeNumLogic.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.AxeNumLogic.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Q.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Q.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.U.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.U.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.R.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.R.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.X1.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.X1.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.X2.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.X2.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.P.ToString())
                {
                    // P is the one name this decoder converts to double; all other names here go
                    // through GetFunctionParameter<int>.
                    lFunction.Parameters[DefaultFunctionNames.P.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.E.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.E.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.Z.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.Z.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Reads TakenPart as int and PA as double.
        /// </summary>
        private void DecodeG924_TakenPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G924_TakenPart lFunction = (G924_TakenPart)_Function;

            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                // TakenPart is converted to int here, so its stored type differs from the double
                // stored by the G903 decoder under the same key name.
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.TakenPart.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.TakenPart.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }

                // This is a separate if rather than an else-if. One key cannot equal both names,
                // so the outcome is the same as a chain.
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PA.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PA.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Reads PX and PZ as int and PC as double; all other names keep their IsDecoded value.
        /// </summary>
        private void DecodeG945_EvoDECO_CleaningBackSpindleManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G945_EvoDECO_CleaningBackSpindleManagement lFunction = (G945_EvoDECO_CleaningBackSpindleManagement)_Function;

            // Only the first element of each matched group is converted and marked; repeats are
            // not reported in this decoder.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> lElementSyntaxCodeElements in _SyntaxCodeElements)
            {
                if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PX.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PX.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PZ.ToString())
                {
                    lFunction.Parameters[DefaultFunctionNames.PZ.ToString()] = GetFunctionParameter<int>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
                else if (lElementSyntaxCodeElements.Key == DefaultFunctionNames.PC.ToString())
                {
                    // PC is the only double read here, while PX and PZ above are read as int.
                    lFunction.Parameters[DefaultFunctionNames.PC.ToString()] = GetFunctionParameter<double>(lElementSyntaxCodeElements.Key, lElementSyntaxCodeElements.Value.First().Id);
                    lElementSyntaxCodeElements.Value.First().IsDecoded = true;
                }
            }
        }
    }
}
