/*
 * Defines a PTO language variant that layers its own content on top of PtoLanguageBase. It adds
 * four program variables, per-channel auxiliary M and G function tables, and per-channel main G
 * function tables. It also registers decoders for ten G9xx function types. Every override first
 * takes the base result and then adds or replaces entries, so base content survives unless a key
 * is reassigned. Each decoder casts the generic function to its concrete type and walks the parsed
 * elements, which are grouped by parameter name. For each recognized name it stores the first
 * element's value as int or double and passes that element to BothHolder63.SetFlag.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco10PTO_10
{ 
    /// <summary>
    /// Holds no state of its own: the constructor forwards the channel count and machine features
    /// to the base, and every override below works only on what the base returns and on values read
    /// from StringResources and EmbeddedDataReader.
    /// </summary>
    public class EvoDECO10PTO_10 : PtoLanguageBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux de l'isolaire</param>
        /// <param name="_Features">Caractéristiques de la machine</param>
        public EvoDECO10PTO_10(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

        /// <summary>
        /// Définition des variables du programme
        /// </summary>
        /// <param name="_Variables">Ensemble des variables du programme</param>
        /// <param name="_Unit">Unité de configuration</param>
        public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
        {
            // Variables communes
            base.InitProgramVariables(_Variables, _Unit);
            
            // All four registrations wrap the channel variable taken from _Variables with one
            // stored integer. Each then pairs it with a second stored integer and a call value
            // built from an integer, a double and the shared message 12260; the four differ only
            // in which stored entries they read.
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77472)), EmbeddedDataReader.GetInt(77476), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77480), EmbeddedDataReader.GetDouble(77484), StringResources.GetMessage(12260)));
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77492)), EmbeddedDataReader.GetInt(77496), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77500), EmbeddedDataReader.GetDouble(77504), StringResources.GetMessage(12260)));
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77512)), EmbeddedDataReader.GetInt(77516), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77520), EmbeddedDataReader.GetDouble(77524), StringResources.GetMessage(12260)));
            TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.GetInt(77532)), EmbeddedDataReader.GetInt(77536), VariableValueFactory.CreateCall(EmbeddedDataReader.GetInt(77540), EmbeddedDataReader.GetDouble(77544), StringResources.GetMessage(12260)));
        }

        /// <summary>
        /// Creation des fonctions auxiliaires spécifiques au langage
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux de l'isolaire</param>
        /// <param name="_Features">Caractéristiques de la machine</param>
        /// <returns>Dictionnaire des fonctions auxiliaires spécifiques au langage</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            // Starts from the base map, which may already hold tables for some channels; the loop
            // below extends those tables instead of replacing them.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _Functions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Builds one table for the whole loop below; the loop does not build a separate table
            // per channel.
            Dictionary<string, IInterpretableFunction> _Function = InstanceHolder1173.CreateFunctionDictionary();

            // Dictionary.Add throws ArgumentException if two resource messages resolve to the same
            // name, so every name added to this table must be distinct. Each name gets the result
            // of its own CreateAlternateMAuxFunction call.
            _Function.Add(StringResources.GetMessage(11162), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11176), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11169), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11212), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11194), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11203), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11071), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11094), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11108), TokenHolder57.CreateAlternateMAuxFunction());
            // Unlike its neighbours, this name is bound to InstanceHolder1138.Create rather than
            // to the alternate M creator.
            _Function.Add(StringResources.GetMessage(11101), InstanceHolder1138.Create());
            _Function.Add(StringResources.GetMessage(11126), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11144), TokenHolder57.CreateAlternateMAuxFunction());
            _Function.Add(StringResources.GetMessage(11153), TokenHolder57.CreateAlternateMAuxFunction());
            // Each of the last four names gets its own creator instead of the alternate M creator
            // used for most of the table.
            _Function.Add(StringResources.GetMessage(12612), InstanceHolder0924.Create());
            _Function.Add(StringResources.GetMessage(8349), InstanceHolder566.Create());
            _Function.Add(StringResources.GetMessage(8356), SelfHolder0252.Create());
            _Function.Add(StringResources.GetMessage(12253), SingletonHolder0942.Create());

            // Channels run from the stored start value up to and including _NbChannel, advancing
            // by the stored step. If _NbChannel is below the start, the base map is returned
            // unchanged.
            for (int i = EmbeddedDataReader.GetInt(77552); i <= _NbChannel; i += EmbeddedDataReader.GetInt(77556))
            {
                // A channel missing from the base map receives the shared table object itself.
                // Every such channel therefore points at the same dictionary, and a later change
                // made through one of them is seen by all of them.
                if (!_Functions.ContainsKey(i))
                {
                    _Functions.Add(i, _Function);
                }
                else
                {
                    // A channel already present keeps its own table. Each entry is written through
                    // the indexer, so a base function with the same name is replaced rather than
                    // raising a duplicate-key error.
                    foreach (var _Item in _Function)
                        _Functions[i][_Item.Key] = _Item.Value;
                }
            }

            return _Functions;
        }

        /// <summary>
        /// Création des fonctions auxiliaires spécifiques au langage
        /// </summary>        
        /// <param name="_NbChannel">Nombre de canaux de l'isolaire</param>
        /// <returns>Dictionnaire des fonctions à auxiliaires spécifiques au langage</returns>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
			// The base G auxiliary map must already hold an entry for every channel the loop
			// visits.
			Dictionary<int, IDictionary<string, IInterpretableFunction>> _Functions = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

			// The loop copies whatever this table contains into each visited channel; this method
			// adds nothing to it.
			Dictionary<string, IInterpretableFunction> _Function = InstanceHolder1173.CreateFunctionDictionary();

			// Unlike the M variant, this loop has no ContainsKey check. A channel absent from the
			// base map throws KeyNotFoundException as soon as there is at least one entry to copy.
			for (int i = EmbeddedDataReader.GetInt(77560); i <= _NbChannel; i += EmbeddedDataReader.GetInt(77564))
			{
                // Indexer assignment overwrites a base entry with the same name instead of
                // throwing.
                foreach (var _Item in _Function)
                    _Functions[i][_Item.Key] = _Item.Value;
			}

            return _Functions;
        }

        /// <summary>
        /// Création des fonctions de base spécifiques au langage
        /// </summary>
        /// <param name="_NbChannel">Nombre de canaux de l'isolaire</param>
        /// <returns>Dictionnaire des fonctions à principales spécifiques au langage</returns>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Each target channel key read below must already exist in the base main G map, or the
            // indexer throws KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> _Functions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Five separate tables are built and then merged into the channel entries chosen by
            // stored keys; the end table alone is spread over a range of channels.
            Dictionary<string, IInterpretableFunction> _Common = InstanceHolder1173.CreateFunctionDictionary();
            Dictionary<string, IInterpretableFunction> _DecaletStart = InstanceHolder1173.CreateFunctionDictionary();
            Dictionary<string, IInterpretableFunction> _LowStart = InstanceHolder1173.CreateFunctionDictionary();
            Dictionary<string, IInterpretableFunction> _ThickStart = InstanceHolder1173.CreateFunctionDictionary();
            Dictionary<string, IInterpretableFunction> _DecaletEnd = InstanceHolder1173.CreateFunctionDictionary();

            // _LowStart and _ThickStart both register the name from message 8450, each with a
            // different creator. If their stored target keys resolve to the same channel, the
            // second merge's Add throws ArgumentException.
            _LowStart.Add(StringResources.GetMessage(8450), InstanceHolder0646.Create());
            _ThickStart.Add(StringResources.GetMessage(8450), FontCatalog.Create());
            // _DecaletEnd gets six functions in this method. The loop at the end of the method
            // adds them to every channel in the stored range.
            _DecaletEnd.Add(StringResources.GetMessage(12339), TokenHolder75.Create());
            _DecaletEnd.Add(StringResources.GetMessage(12318), InstanceHolder11612.Create());
            _DecaletEnd.Add(StringResources.GetMessage(12225), InstanceHolder183.Create());
            _DecaletEnd.Add(StringResources.GetMessage(12325), SelfHolder0752.Create());
            // _ThickStart gets two more names here, so this method puts three names into it in
            // total.
            _ThickStart.Add(StringResources.GetMessage(12232), SingletonHolder0353.Create());
            _ThickStart.Add(StringResources.GetMessage(11893), StaticHolder080.Create());
            _DecaletEnd.Add(StringResources.GetMessage(12246), InstanceHolder07.Create());
            _DecaletEnd.Add(StringResources.GetMessage(12360), InstanceHolder0912.Create());
            // Merges use Add rather than the indexer. A name already present in the target channel
            // therefore raises ArgumentException instead of overriding the base function.
            foreach (var _Item in _Common)
            {
                _Functions[EmbeddedDataReader.GetInt(77568)].Add(_Item.Key, _Item.Value);
            }

            // Each start table goes to the single channel key read from its own stored entry.
            foreach (var _Item in _DecaletStart)
                _Functions[EmbeddedDataReader.GetInt(77572)].Add(_Item.Key, _Item.Value);

            foreach (var _Item in _LowStart)
                _Functions[EmbeddedDataReader.GetInt(77576)].Add(_Item.Key, _Item.Value);

            foreach (var _Item in _ThickStart)
                _Functions[EmbeddedDataReader.GetInt(77580)].Add(_Item.Key, _Item.Value);

            // The end table goes to every channel from the stored start up to _NbChannel. The same
            // function instances are added to each of those channels, and a name already present
            // in any of them throws.
            for (int i = EmbeddedDataReader.GetInt(77584); i <= _NbChannel; i += EmbeddedDataReader.GetInt(77588))
            {
                foreach (var _Item in _DecaletEnd)
                    _Functions[i].Add(_Item.Key, _Item.Value);
            }

            return _Functions;
        }

        /// <summary>
        /// Création des décodeurs de fonction spécifiques au langage
        /// </summary>
        protected override Dictionary<System.Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            // Starting from the base decoders, indexer assignment both adds new types and replaces
            // any base decoder registered for the same type. No duplicate-key error can arise
            // here.
            Dictionary<System.Type, ISOLanguageBase.FunctionDecoder> _Functions = base.GetLanguageSpecificFunctionDecoders();
            // Decoders are keyed by the concrete function type, and each method below casts its
            // argument to exactly the type it is registered under.
            _Functions[typeof(G900_C3_EvoDECO_InitializationProgram)] = DecodeG900C3PTOFunction;
            _Functions[typeof(G900_ChannelBackSpindle_InitializationProgram)] = DecodeG900BackSpindlePTOFunction;
            _Functions[typeof(G902_EvoDECO10_CheckOperationSensor)] = DecodeG902Function;
            _Functions[typeof(G903_EvoDECO10_ToolIndexing)] = DecodeG903Function;
            _Functions[typeof(G908_EvoDECO_CoolantManagement)] = DecodeG908Function;
            _Functions[typeof(G920_EvoDECO_AxesUsing)] = DecodeG920Function;
            _Functions[typeof(G923_EvoDECO10_PartManipulatorManagement)] = DecodeG923Function; 
            _Functions[typeof(G924_TakenPart)] = DecodeG924Function; 
            _Functions[typeof(G945_EvoDECO_CleaningBackSpindleManagement)] = DecodeG945Function; 
            _Functions[typeof(G946_EvoDECO10_PneumaticDrillerManagement)] = DecodeG946Function; 

            return _Functions;
        }

        /// <summary>
        /// Création de la fonction d'initialisation de la broche en C3
        /// </summary>
        /// <param name="_Function">Fonction d'initialisation de la broche</param>
        /// <param name="_SyntaxCodeElements">Eléments de code</param>
        /// <param name="_ProgramContext">Contexte du programme</param>
        protected void DecodeG900C3PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if a function of any other type is passed in.
            var _C3Function = (G900_C3_EvoDECO_InitializationProgram)_Function;
        }

        /// <summary>
        /// Création de la fonction d'initialisation de la broche
        /// </summary>
        /// <param name="_Function">Fonction d'initialisation de la broche</param>
        /// <param name="_SyntaxCodeElements">Eléments de code</param>
        /// <param name="_ProgramContext">Contexte du programme</param>
        protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // Same cast pattern as the C3 decoder, for the back spindle function type.
            var _G900BackSpindleFunction = (G900_ChannelBackSpindle_InitializationProgram)_Function;
        }
        
        /// <summary>
        /// Handles a single name, message 4852. Its first element is read as int and stored through
        /// ParameterSetter on the result of DateRange.AsCycle, and that element is passed to
        /// SetFlag. Every other name is ignored.
        /// </summary>
        private void DecodeG902Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G902 = (G902_EvoDECO10_CheckOperationSensor)_Function;

            // Each parameter name is a dictionary key and appears once. Each parameter is
            // therefore set at most once per call, whatever the enumeration order.
            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element of the list is used. An empty list makes First throw
                    // InvalidOperationException, and further elements under the same name are
                    // neither read nor flagged.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G902), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    // The flag is true exactly when the stored integer is non-zero.
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77592) != 0);
                }
            }
        }
        
        /// <summary>
        /// Recognizes seven names. Messages 4852, 9000 and 1480 are read as int, and 8338, 2879,
        /// 2873 and 3165 are read as double. Each match stores the first element's value and flags
        /// that element with a setting from its own stored entry.
        /// </summary>
        private void DecodeG903Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G903 = (G903_EvoDECO10_ToolIndexing)_Function;

            // The else-if chain lets a key match at most one branch. Names outside the seven are
            // skipped without recording any error.
            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    // The name given to GetFunctionParameter is the dictionary key, which equals
                    // the resource message just matched.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77596) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(9000), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77600) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(8338))
                {
                    // The double type argument here differs from the int used for the same name by
                    // the G924 decoder, so the two functions receive values of different types.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(8338), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77604) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(1480), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77608) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(2879), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77612) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(2873), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77616) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G903), StringResources.GetMessage(3165), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77620) != 0);
                }
            }
        }
        
        /// <summary>
        /// Eleven names, all read as int, are copied from the first element of each matching list
        /// and stored on the result of DateRange.AsCycle(_G908). Each such element is flagged with
        /// its own stored setting; many of these names also appear in the G923 decoder.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G908 = (G908_EvoDECO_CoolantManagement)_Function;

            // Any key outside the eleven falls through the chain and is ignored, with no error
            // recorded.
            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77624) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9086), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77628) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(7801), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77632) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9092), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77636) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9095))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9095), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77640) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9614))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9614), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77644) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9101), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77648) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(9003), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77652) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(1480), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77656) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(8329))
                {
                    // Message 8329 is read as int here but as double by the G923 decoder.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(8329), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77660) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(8332))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G908), StringResources.GetMessage(8332), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77664) != 0);
                }
            }
        }
        
        /// <summary>
        /// Checks repeated entries first, then decodes seven names, all read as int, from the first
        /// element of each list.
        /// </summary>
        private void DecodeG920Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G920 = (G920_EvoDECO_AxesUsing)_Function;

            foreach (var _Functions in _SyntaxCodeElements)
            {
                // The three nested inequality tests exempt messages 8213, 7801 and 7804 from the
                // repetition check. None of these three is decoded by the chain below, so they
                // pass without error and are otherwise ignored.
                if (_Functions.Key != StringResources.GetMessage(8213))
                {
                    if (_Functions.Key != StringResources.GetMessage(7801))
                    {
                        if (_Functions.Key != StringResources.GetMessage(7804))
                        {
                            // For every other name, a list longer than the stored threshold
                            // produces errors. The threshold and the skip count are separate
                            // stored entries; when they are equal, exactly the elements beyond the
                            // threshold are reported.
                            if (_Functions.Value.Count > EmbeddedDataReader.GetInt(77668))
                            {
                                // Creates one SyntaxException for each element past the skip
                                // count, from message 8216 with a null second argument.
                                // DefaultHolder94.SetValue is called with that error and the
                                // wrapped element, and the error is added to the collection
                                // returned by InstanceHolder1042.GetErrors(this).
                                foreach (SyntaxAnalyserCodeElement _Code in _Functions.Value.Skip(EmbeddedDataReader.GetInt(77672)))
                                {
                                    SyntaxException _SyntaxError = SingletonHolder0474.Create(StringResources.GetMessage(8216), null);
                                    DefaultHolder94.SetValue(_SyntaxError, ParameterValueWrapper.Wrap(_Code));
                                    Reef2.Add(InstanceHolder1042.GetErrors(this), _SyntaxError);
                                }
                            }
                        }
                    }
                }

                // Recording errors does not stop decoding. The same key still goes through this
                // chain, so its first element is used even when later elements were reported.
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77676) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(4855), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77680) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(2876), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77684) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(9003), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77688) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2879))
                {
                    // Messages 2879, 2873 and 3165 are read as int here, while the G903 decoder
                    // reads the same names as double.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(2879), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77692) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(2873), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77696) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G920), StringResources.GetMessage(3165), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77700) != 0);
                }
            }
        }
        
        /// <summary>
        /// Fourteen names are decoded from the first element of each list. All are read as int
        /// except 8329, which is read as double.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G923 = (G923_EvoDECO10_PartManipulatorManagement)_Function;

            // Unlike the G920 decoder, this one has no repetition check: extra elements under a
            // name are left unread and produce no error.
            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9074), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77704) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9077))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9077), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77708) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9080))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9080), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77712) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9083))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9083), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77716) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9086), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77720) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(7801), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77724) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9092), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77728) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9095))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9095), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77732) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9614))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9614), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77736) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9098))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9098), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77740) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(9101), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77744) != 0);
                }
				else if (_Functions.Key == StringResources.GetMessage(8329))
				{
					// The double type argument fixes this parameter's value type; the G908 decoder
					// reads the same name as int.
					ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(8329), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
					BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77748) != 0);
				}
				else if (_Functions.Key == StringResources.GetMessage(8332))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(8332), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77752) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(8335))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G923), StringResources.GetMessage(8335), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77756) != 0);
                }
            }
        }
        
        /// <summary>
        /// Handles two names, 8338 read as int and 3165 read as double, each from the first element
        /// of its list, which is then flagged with its own stored setting.
        /// </summary>
        private void DecodeG924Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G924 = (G924_TakenPart)_Function;

            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G924), StringResources.GetMessage(8338), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77760) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(3165))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G924), StringResources.GetMessage(3165), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77764) != 0);
                }
            }
        }
        
        /// <summary>
        /// Handles three names: 4852 and 4855 are read as int, and 2876 is read as double.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G945 = (G945_EvoDECO_CleaningBackSpindleManagement)_Function;

            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77768) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945), StringResources.GetMessage(4855), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77772) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2876))
                {
                    // Message 2876 is read as double here but as int by the G920 and G946
                    // decoders.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G945), StringResources.GetMessage(2876), GetFunctionParameter<double>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77776) != 0);
                }
            }
        }
        
        /// <summary>
        /// Uses the same three names as the G945 decoder but reads all of them as int. Each
        /// matching list's first element is stored on the result of DateRange.AsCycle(_G946) and
        /// then flagged.
        /// </summary>
        private void DecodeG946Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            var _G946 = (G946_EvoDECO10_PneumaticDrillerManagement)_Function;

            foreach (var _Functions in _SyntaxCodeElements)
            {
                if (_Functions.Key == StringResources.GetMessage(4852))
                {
                    // Every branch reads its flag from a separate stored entry, so a name can be
                    // flagged differently here than the same name in another decoder.
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G946), StringResources.GetMessage(4852), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77780) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G946), StringResources.GetMessage(4855), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77784) != 0);
                }
                else if (_Functions.Key == StringResources.GetMessage(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(_G946), StringResources.GetMessage(2876), GetFunctionParameter<int>(_Functions.Key, ParameterValueWrapper.Wrap(_Functions.Value.First())));
                    BothHolder63.SetFlag(_Functions.Value.First(), EmbeddedDataReader.GetInt(77788) != 0);
                }
            }
        }
    }
}
