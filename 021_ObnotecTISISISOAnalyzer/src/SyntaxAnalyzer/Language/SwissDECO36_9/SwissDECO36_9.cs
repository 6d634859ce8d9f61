/*
 * Registers the SwissDECO36_9 dialect's extra functions and decoders on top of those of
 * PtoLanguageBase: extra M auxiliary functions, extra G main functions and their parameter
 * decoders, plus three persistent program variables seeded to zero. Each Get override first calls
 * the base method and then adds this language's entries to the dictionaries it returns, so base
 * entries stay in place. A label or type the base already holds makes Dictionary.Add throw
 * ArgumentException. Functions are keyed by channel: part and back-spindle G functions go to
 * channel 1, while the M auxiliary and operation G functions go to channels 2 up to _NbChannel.
 * The decoder table maps each added G function type to a private method that copies matching
 * syntax elements into that function's Parameters as Int32 or Double and flags the consumed
 * elements as decoded.
 */
#region usings ----------------------------------------------------------------

using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

#endregion usings ----------------------------------------------------------------

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_9
{
    /// <summary>
    /// Language definition whose behavior lies entirely in the overrides below; it keeps no state
    /// of its own, and the channel count and features given to the constructor go straight to the
    /// base class.
    /// </summary>
    public class SwissDECO36_9 : PtoLanguageBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SwissDECO36_9" /> class.
        /// </summary>
        public SwissDECO36_9(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Initialize the variables.
        /// </summary>
        public override void InitProgramVariables(Interpreter.Data.VariableSettings _Variables, EnumUnit _Unit)
        {
            // The base initialization runs first, so the three assignments below come after
            // whatever the base sets up for the program variables.
            base.InitProgramVariables(_Variables, _Unit);

            // Each of these three persistent variables starts at zero every time the program
            // variables are initialized; the numeric names are used exactly as written.
            _Variables.Set(EnumVariableKind.Persistent, "#65012", 0);

            _Variables.Set(EnumVariableKind.Persistent, "#65024", 0);

            _Variables.Set(EnumVariableKind.Persistent, "#65046", 0);
        }

        /// <summary>
        /// Get all the language specific M AUX functions
        /// </summary>
        protected override Dictionary<Int32, IDictionary<String, Functions.IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(Int32 _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features)
        {
            // Starting from the base map keeps any M auxiliary functions the base registers; the
            // entries below are merged into it rather than replacing it.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> languageSpecificMAuxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            // One dictionary is filled once and then handed to every channel from 2 up, so each of
            // those channels resolves these labels to the very same function objects.
            Dictionary<string, IInterpretableFunction> functions = new Dictionary<string, IInterpretableFunction>();

            // M11147's label gets an M11147 object, and the labels on the next five lines each get
            // their own new M11147 object as well; M11086's label likewise gets an M11079. A label
            // repeated in this list would make Add throw ArgumentException.
            functions.Add(M11147.Label, new M11147());
            functions.Add(M11161.Label, new M11147());
            functions.Add(M11179.Label, new M11147());
            functions.Add(M11154.Label, new M11147());
            functions.Add(M11197.Label, new M11147());
            functions.Add(M11056.Label, new M11147());
            functions.Add(M11079.Label, new M11079());
            functions.Add(M11086.Label, new M11079());
            functions.Add(M12597.Label, new M12597());
            functions.Add(M8334.Label, new M8334());
            functions.Add(M8341.Label, new M8341());
            functions.Add(M12238.Label, new M12238());

            // Channel 1 is skipped, so these M functions never reach the first channel, and with
            // _NbChannel below 2 the loop does not run and the base map is returned as is.
            // Example: with _NbChannel = 3 the loop visits channels 2 and 3.
            for (int channel = 2; channel <= _NbChannel; channel += 1)
            {
                // A channel absent from the base map receives the shared dictionary itself, not a
                // copy, so a later Add through one such channel's entry is seen by every other
                // channel that received it.
                if (!languageSpecificMAuxFunctions.ContainsKey(channel))
                {
                    languageSpecificMAuxFunctions.Add(channel, functions);
                }
                else
                {
                    // When the base already has a dictionary for the channel, the entries are
                    // copied into it one by one; a label the base already registered there makes
                    // Add throw ArgumentException and stops the build.
                    foreach (var m in functions)
                    {
                        languageSpecificMAuxFunctions[channel].Add(m.Key, m.Value);
                    }
                }
            }

            // Channel 1 comes back exactly as the base built it; only channels 2 and up are
            // extended.
            return languageSpecificMAuxFunctions;
        }

        /// <summary>
        /// Get all the language specific G AUX functions
        /// </summary>
        protected override Dictionary<Int32, IDictionary<String, Functions.IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(Int32 _NbChannel)
        {
            // Reusing the base result keeps the base G auxiliary entries in place, and anything
            // merged below is added on top of them.
            Dictionary<Int32, IDictionary<String, IInterpretableFunction>> languageSpecificGAuxFunctions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            // The three dictionaries below are merged into channel 1 only; while they hold no
            // entries the loops do nothing and the method returns the base map unchanged.
            Dictionary<String, Functions.IInterpretableFunction> generalFunctions = new Dictionary<String, IInterpretableFunction>();
            {
            }

            Dictionary<String, Functions.IInterpretableFunction> partFunctions = new Dictionary<String, IInterpretableFunction>();
            {
            }

            Dictionary<String, Functions.IInterpretableFunction> backSpindleFunctions = new Dictionary<String, IInterpretableFunction>();
            {
            }

            // The [1] indexer is only evaluated once one of these dictionaries has an entry; it
            // then requires the base map to contain channel 1, otherwise KeyNotFoundException is
            // thrown.
            foreach (var item in generalFunctions)
            {
                languageSpecificGAuxFunctions[1].Add(item.Key, item.Value);
            }

            foreach (var item in partFunctions)
            {
                languageSpecificGAuxFunctions[1].Add(item.Key, item.Value);
            }

            foreach (var item in backSpindleFunctions)
            {
                languageSpecificGAuxFunctions[1].Add(item.Key, item.Value);
            }

            // The base map is returned after the merges whether or not anything was added to it.
            return languageSpecificGAuxFunctions;
        }

        /// <summary>
        /// Get all the language specific GAncillaryFunctions for this language.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<Int32, Dictionary<String, Functions.IInterpretableFunction>> GetLanguageSpecificGMainFunctions(Int32 _NbChannel)
        {
            // Base G main functions remain; this method only adds to the per-channel dictionaries
            // the base created and never creates new channel entries, so every channel index used
            // below must already exist in the base result.
            Dictionary<Int32, Dictionary<String, Functions.IInterpretableFunction>> languageSpecificFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            Dictionary<String, IInterpretableFunction> generalFunctions = new Dictionary<String, IInterpretableFunction>();
            {
            }

            Dictionary<String, Functions.IInterpretableFunction> partFunctions = new Dictionary<String, IInterpretableFunction>();
            {
                // Tool indexing on the turret is registered for channel 1 together with the
                // back-spindle functions, while the operation functions go to the other channels.
                partFunctions.Add(G905_ToolIndexingOnTurret.Label, new G905_ToolIndexingOnTurret());
            }

            Dictionary<String, Functions.IInterpretableFunction> backSpindleFunctions = new Dictionary<String, IInterpretableFunction>();
            {
                // Back-spindle functions are registered for channel 1 only; each Label must differ
                // from every label already in channel 1's dictionary or Add throws
                // ArgumentException.
                backSpindleFunctions.Add(G900_ChannelBackSpindle_InitializationProgram.Label, new G900_ChannelBackSpindle_InitializationProgram());
                backSpindleFunctions.Add(G919_ConditionalExtractionPart.Label, new G919_ConditionalExtractionPart());
                backSpindleFunctions.Add(G923_SwissDECO_PartManipulatorManagement.Label, new G923_SwissDECO_PartManipulatorManagement());
                backSpindleFunctions.Add(G924_TakenPart.Label, new G924_TakenPart());
            }

            // These operation functions are not given to channel 1; the loop at the end adds these
            // same four instances to each channel from 2 to _NbChannel.
            Dictionary<String, Functions.IInterpretableFunction> operationFunctions = new Dictionary<String, IInterpretableFunction>();
            {
                operationFunctions.Add(G902_SwissDECO_CheckOperationSensor.Label, new G902_SwissDECO_CheckOperationSensor());
                operationFunctions.Add(G903_SwissDECO_ToolIndexing.Label, new G903_SwissDECO_ToolIndexing());
                operationFunctions.Add(G908_SwissDECO_CoolantManagement.Label, new G908_SwissDECO_CoolantManagement());
                operationFunctions.Add(G920_SwissDECO_AxesUsing.Label, new G920_SwissDECO_AxesUsing());
            }

            // All three loops target channel 1, so a label shared between the general, part and
            // back-spindle dictionaries would make the second Add throw ArgumentException.
            foreach (var item in generalFunctions)
            {
                languageSpecificFunctions[1].Add(item.Key, item.Value);
            }

            foreach (var item in partFunctions)
            {
                languageSpecificFunctions[1].Add(item.Key, item.Value);
            }

            foreach (var item in backSpindleFunctions)
            {
                languageSpecificFunctions[1].Add(item.Key, item.Value);
            }

            // Operation functions are shared by reference: with _NbChannel = 3, channels 2 and 3
            // both receive the same G902, G903, G908 and G920 objects, so any state such an object
            // holds is common to both channels. A channel missing from the base map makes the
            // indexer throw KeyNotFoundException.
            for (int channel = 2; channel <= _NbChannel; channel += 1)
            {
                foreach (var item in operationFunctions)
                {
                    languageSpecificFunctions[channel].Add(item.Key, item.Value);
                }
            }

            // Channel 1 now holds the base functions plus the part and back-spindle functions;
            // channels 2 and up hold the base functions plus the operation functions.
            return languageSpecificFunctions;
        }

        /// <summary>
        /// Gets all the language specific function decoders for this language.
        /// </summary>
        /// <returns></returns>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Decoders are keyed by the Type of the function object; each method group below is
            // converted to a FunctionDecoder delegate bound to this instance.
            Dictionary<Type, FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

            // Every G function type registered in GetLanguageSpecificGMainFunctions gets a decoder
            // here, G900 included although it reads nothing; a type the base already maps makes
            // Add throw ArgumentException.
            functionDecoders.Add(typeof(G900_ChannelBackSpindle_InitializationProgram), DecodeG900BackSpindlePTOFunction);
            functionDecoders.Add(typeof(G902_SwissDECO_CheckOperationSensor), DecodeG902_SwissDECO_CheckOperationSensorFunction);
            functionDecoders.Add(typeof(G903_SwissDECO_ToolIndexing), DecodeG903_SwissDECO_ToolIndexingFunction);
            functionDecoders.Add(typeof(G905_ToolIndexingOnTurret), DecodeG905_ToolIndexingOnTurretFunction);
            functionDecoders.Add(typeof(G908_SwissDECO_CoolantManagement), DecodeG908_SwissDECO_CoolantManagementFunction);
            functionDecoders.Add(typeof(G919_ConditionalExtractionPart), DecodeG919_ConditionalExtractionPartFunction);
            functionDecoders.Add(typeof(G920_SwissDECO_AxesUsing), DecodeG920_SwissDECO_AxesUsingFunction);
            functionDecoders.Add(typeof(G923_SwissDECO_PartManipulatorManagement), DecodeG923_SwissDECO_PartManipulatorManagementFunction);
            functionDecoders.Add(typeof(G924_TakenPart), DecodeG924_TakenPartFunction);

            return functionDecoders;
        }

        /// <summary>
        /// Decodes the G900 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // G900 reads no parameters, so nothing in _SyntaxCodeElements is marked decoded; the
            // cast still throws InvalidCastException if a function of another type is dispatched
            // here.
            G900_ChannelBackSpindle_InitializationProgram function = (G900_ChannelBackSpindle_InitializationProgram)_Function;

            // No parameter
        }

        /// <summary>
        /// Scans every key of _SyntaxCodeElements and, for the key equal to the G902 parameter
        /// label, converts the first element of its list to Int32 through GetFunctionParameter and
        /// stores it under that label in Parameters.
        /// </summary>
        private void DecodeG902_SwissDECO_CheckOperationSensorFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G902_SwissDECO_CheckOperationSensor function = (G902_SwissDECO_CheckOperationSensor)_Function;

            // Each key maps to the list of elements written with that address; only the first
            // element is read and flagged, so a second element under the same key stays undecoded,
            // and an empty list would make First() throw InvalidOperationException.
            foreach (var item in _SyntaxCodeElements)
            {
                if (item.Key == G902_SwissDECO_CheckOperationSensor.LabelParameter)
                {
                    function.Parameters[G902_SwissDECO_CheckOperationSensor.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    // Setting IsDecoded records that this element was consumed by the function,
                    // which sets it apart from elements that no branch matched.
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G903 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG903_SwissDECO_ToolIndexingFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G903_SwissDECO_ToolIndexing function = (G903_SwissDECO_ToolIndexing)_Function;

            // Parameter types differ by address: the main label, Y and T are read as Int32, while
            // Z, W, A and B are read as Double. Example: with keys Y and Z present, Parameters
            // receives an Int32 under LabelParameterY and a Double under LabelParameterZ, and both
            // first elements are flagged decoded.
            foreach (var item in _SyntaxCodeElements)
            {
                // The branches form an else-if chain compared by equality, so each key runs at
                // most one branch and keys matching no label are left as they are.
                if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameter)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterY)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterY] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterZ)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterZ] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterT)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterT] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterW)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterW] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterA)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterA] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G903_SwissDECO_ToolIndexing.LabelParameterB)
                {
                    function.Parameters[G903_SwissDECO_ToolIndexing.LabelParameterB] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G905 Function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG905_ToolIndexingOnTurretFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G905_ToolIndexingOnTurret function = (G905_ToolIndexingOnTurret)_Function;

            // The main label, V, Z and Y are converted as Int32; X, H, K and A are converted as
            // Double. As in the other decoders only the first element of a matching key is read.
            foreach (var item in _SyntaxCodeElements)
            {
                if (item.Key == G905_ToolIndexingOnTurret.LabelParameter)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterV)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterV] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterX)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterX] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterZ)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterZ] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterY)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterY] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterH)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterH] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterK)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterK] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G905_ToolIndexingOnTurret.LabelParameterA)
                {
                    function.Parameters[G905_ToolIndexingOnTurret.LabelParameterA] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G908 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG908_SwissDECO_CoolantManagementFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G908_SwissDECO_CoolantManagement function = (G908_SwissDECO_CoolantManagement)_Function;

            // All nineteen parameters, the main label and P1 through P18, are read as Int32; a key
            // is compared with each label in turn, and a key matching none is skipped without
            // error.
            foreach (var item in _SyntaxCodeElements)
            {
                if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameter)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP1)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP1] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP2)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP2] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP3)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP3] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP4)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP4] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP5)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP5] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP6)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP6] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP7)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP7] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP8)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP8] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP9)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP9] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP10)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP10] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP11)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP11] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP12)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP12] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP13)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP13] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP14)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP14] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP15)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP15] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP16)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP16] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP17)
                {
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP17] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G908_SwissDECO_CoolantManagement.LabelParameterP18)
                {
                    // P18 is the last label tested; this method does not check which P parameters
                    // were given, so absent ones are simply not written into Parameters here.
                    function.Parameters[G908_SwissDECO_CoolantManagement.LabelParameterP18] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G919 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG919_ConditionalExtractionPartFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G919_ConditionalExtractionPart function = (G919_ConditionalExtractionPart)_Function;

            // Of the two parameters, the main label is read as Int32 and P1 as Double.
            foreach (var item in _SyntaxCodeElements)
            {
                if (item.Key == G919_ConditionalExtractionPart.LabelParameter)
                {
                    function.Parameters[G919_ConditionalExtractionPart.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G919_ConditionalExtractionPart.LabelParameterP1)
                {
                    function.Parameters[G919_ConditionalExtractionPart.LabelParameterP1] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G920 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG920_SwissDECO_AxesUsingFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G920_SwissDECO_AxesUsing function = (G920_SwissDECO_AxesUsing)_Function;

            foreach (var item in _SyntaxCodeElements)
            {
                // String.Contains tests for a substring, so these nested checks select any key
                // whose text includes CodeD10, CodeT10 and CodeT10Option at once; elements under
                // such a key are only counted here and are not marked decoded by this block.
                if (item.Key.Contains(G920_SwissDECO_AxesUsing.CodeD10))
                {
                    if (item.Key.Contains(G920_SwissDECO_AxesUsing.CodeT10))
                    {
                        if (item.Key.Contains(G920_SwissDECO_AxesUsing.CodeT10Option))
                        {
                            // Only the first element under that key is allowed; each further
                            // element becomes its own SyntaxException carrying that element's
                            // Value and is added to SyntaxErrors rather than thrown, so decoding
                            // continues. Example: three elements under the key add two errors.
                            if (item.Value.Count > 1)
                            {
                                foreach (var parameter in item.Value.Skip(1))
                                {
                                    SyntaxException exception = new SyntaxException(G920_SwissDECO_AxesUsing.ErrorUnsupportedParametersUnderD10, null) { Value = parameter.Value };
                                    SyntaxErrors.Add(exception);
                                }
                            }
                        }
                    }
                }
                // This chain is a separate if, not an else branch of the check above, so a key
                // that passed those checks is still compared with every parameter label below.
                if (item.Key == G920_SwissDECO_AxesUsing.LabelParameter)
                {
                    // The main label and P1 to P6 are all read as Int32, each from the first
                    // element of its key.
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP1)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP1] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP2)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP2] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP3)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP3] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP4)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP4] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP5)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP5] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G920_SwissDECO_AxesUsing.LabelParameterP6)
                {
                    function.Parameters[G920_SwissDECO_AxesUsing.LabelParameterP6] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G923 function.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG923_SwissDECO_PartManipulatorManagementFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G923_SwissDECO_PartManipulatorManagement function = (G923_SwissDECO_PartManipulatorManagement)_Function;

            // The branches form an else-if chain, so for each key only the first label equal to it
            // is handled.
            foreach (var item in _SyntaxCodeElements)
            {
                if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP9)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP9] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP1)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP1] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP3)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP3] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP4)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP4] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP2)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP2] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP5)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP5] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP7)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP7] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP8)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP8] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP10)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP10] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP11)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP11] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP13)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP13] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP14)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP14] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP15)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP15] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP16)
                {
                    // P16 is the only parameter of this function read as Double; every other label
                    // here, UMinus included, goes through the Int32 conversion.
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP16] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterUMinus)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterUMinus] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                else if (item.Key == G923_SwissDECO_PartManipulatorManagement.LabelParameterP17)
                {
                    function.Parameters[G923_SwissDECO_PartManipulatorManagement.LabelParameterP17] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }

        /// <summary>
        /// Decodes the G924 function from a code.
        /// </summary>
        /// <param name="_Function">The _ function.</param>
        /// <param name="_SyntaxCodeElements">The _ syntax code elements.</param>
        /// <param name="_ProgramContext">The _ program context.</param>
        private void DecodeG924_TakenPartFunction(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            G924_TakenPart function = (G924_TakenPart)_Function;

            foreach (var item in _SyntaxCodeElements)
            {
                // The main label is read as Int32 and Z as Double.
                if (item.Key == G924_TakenPart.LabelParameter)
                {
                    function.Parameters[G924_TakenPart.LabelParameter] = GetFunctionParameter<Int32>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
                // This is a second independent if rather than an else-if, so each key is compared
                // with both labels; with distinct labels a key still matches at most one of them.
                if (item.Key == G924_TakenPart.LabelParameterZ)
                {
                    function.Parameters[G924_TakenPart.LabelParameterZ] = GetFunctionParameter<Double>(item.Key, item.Value.First().Value);
                    item.Value.First().IsDecoded = true;
                }
            }
        }
    }
}
