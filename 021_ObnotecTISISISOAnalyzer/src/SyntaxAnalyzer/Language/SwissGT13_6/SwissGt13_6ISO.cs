/*
 * Extends a two-channel machine language for one machine type with its own program variables, G
 * main functions, M auxiliary functions and parameter decoders. Each override first calls its base
 * version and then adds entries to the tables it returns. G main functions go into channel 0, and
 * the sync set goes into channels 1 to _NbChannel. M auxiliary functions are added to every
 * channel from 0 to _NbChannel, and the flag EnableParallelProgramming picks which handler class
 * serves five of the codes. The decoder table maps a function's runtime type to a private method
 * that copies parsed parameters into that function's Variables and sets its CoolantChannel flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;

using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.GTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13_6
{
	/// <summary>
	/// Language definition built on the two-channel base. Its overrides only add to what the base
	/// tables already hold, so a key or type the base already registered makes the Add calls below
	/// throw.
	/// </summary>
	public class SwissGt13_6ISO : TMCISOLanguageAsiaMachine2Channel
	{
        /// <summary>
        /// Passes the channel count and feature set straight to the base, which uses them when it
        /// builds its tables.
        /// </summary>
        public SwissGt13_6ISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features)
        {
        }

		/// <summary>
		/// Runs the base initialisation first, then adds this machine's variables. Only VKA2, VKA1
		/// and RK3 start non-zero. Every other entry is zero in either unit, whether or not it is
		/// divided by the scale.
		/// </summary>
		public override void InitProgramVariables(VariableSettings _Variables, ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
		{
			base.InitProgramVariables(_Variables, _Unit);
			// Divisor that turns the literal defaults into part-length units: 1000.0 in metric,
			// 25.4 in inch.
			double xPartLengthScale = 1000.0;
			if (_Unit == EnumUnit.INCH)
			{
				xPartLengthScale = 25.4;
			}
            _Variables.Add(VariablesID.B.ToString(), 0.0);
            _Variables.Add(VariablesID.C.ToString(), 0.0);
            _Variables.Add(VariablesID.X.ToString(), 0.0);
            _Variables.Add(VariablesID.Y.ToString(), 0.0);
            _Variables.Add(VariablesID.Z.ToString(), 0.0);
            _Variables.Add(VariablesID.J.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.Q.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DX1.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DX2.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DX3.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DY1.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DY2.ToString(), 0.0);
            _Variables.Add(VariablesID.DZ1.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DXX.ToString(), 0.0);
            _Variables.Add(VariablesID.DYY.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DZZ.ToString(), 0.0);
            _Variables.Add(VariablesID.DIG.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.DIM.ToString(), 0.0);
            _Variables.Add(VariablesID.DIH.ToString(), 0.0);
            // Defaults depend on the unit. In metric, VKA2 and VKA1 are 1.0 / 1000 = 0.001. In
            // inch they are 1.0 / 25.4 ≈ 0.03937.
            _Variables.Add(VariablesID.VKA2.ToString(), 1.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VKA1.ToString(), 1.0 / xPartLengthScale);
            // RK3 is 0.5 / 1000 = 0.0005 in metric and 0.5 / 25.4 ≈ 0.019685 in inch.
            _Variables.Add(VariablesID.RK3.ToString(), 0.5 / xPartLengthScale);
            _Variables.Add(VariablesID.D1.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.D2.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.D3.ToString(), 0.0);
            _Variables.Add(VariablesID.L1.ToString(), 0.0);
            _Variables.Add(VariablesID.L2.ToString(), 0.0);
            _Variables.Add(VariablesID.L3.ToString(), 0.0);
            _Variables.Add(VariablesID.HD.ToString(), 0.0);
            _Variables.Add(VariablesID.ZD.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.NET.ToString(), 0.0);
            _Variables.Add(VariablesID.ANZ.ToString(), 0.0);
            _Variables.Add(VariablesID.NZ.ToString(), 0.0);
            _Variables.Add(VariablesID.ZA.ToString(), 0.0);
            _Variables.Add(VariablesID.LZ.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.LU.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VW1.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VW2.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VW3.ToString(), 0.0);
            _Variables.Add(VariablesID.VW4.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VW5.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VW6.ToString(), 0.0);
            _Variables.Add(VariablesID.MA.ToString(), 0.0);
            _Variables.Add(VariablesID.MW.ToString(), 0.0);
            _Variables.Add(VariablesID.EL.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VA.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.CUBM.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.CL.ToString(), 0.0);
            _Variables.Add(VariablesID.VorwzX.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VorwzY.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VorwzZ.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.AINKZ.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.AINKX.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.FRAB.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.VORSZ.ToString(), 0.0 / xPartLengthScale);
            _Variables.Add(VariablesID.RegL.ToString(), 0.0);
            _Variables.Add(VariablesID.VORSX.ToString(), 0.0 / xPartLengthScale);
        }

        /// <summary>
        /// Builds the G main function table per channel from the base result. The base must already
        /// hold keys 0 to _NbChannel, or the indexer throws KeyNotFoundException. A code the base
        /// already registered for that channel makes Dictionary.Add throw ArgumentException.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            var _LanguageMainFunctions = base.GetLanguageSpecificGMainFunctions(_NbChannel);
            // Three staging tables, split by where they are placed: the first two go only into
            // channel 0, and the sync table goes into each numbered channel.
            var _OnlyChan0GMainsFunctions = new Dictionary<string, IInterpretableFunction>();
            var _SyncFunctions = new Dictionary<string, IInterpretableFunction>();
            var _OtherFunctions = new Dictionary<string, IInterpretableFunction>();

            // Keys are the G code numbers as strings, matched exactly against the code read from
            // the program.
            _OnlyChan0GMainsFunctions.Add("4.3", new CounterSpindleWorkingGangGTMachine());

            _OtherFunctions.Add("12.1", new G908_PP_BASE_ASIA_CoolantManagement());

            // These instances are created once here. The loop below adds the same object to every
            // channel from 1 to _NbChannel, so any state they hold is shared across those
            // channels.
            _SyncFunctions.Add("13.6", new G923_PP_BASE_BasicExtractor_Management());
            _SyncFunctions.Add("63.6", new G945_PP_CTGT_CleaningBackSpindleManagement());
            _SyncFunctions.Add("72.2", new G722_PP_BASE_IndexedRotarySpindle_Mgt());

            // Both channel-0 tables are merged into index 0. The code they contain must be
            // distinct from each other and from the base entries.
            foreach (var _Function in _OnlyChan0GMainsFunctions)
            {
                _LanguageMainFunctions[0].Add(_Function.Key, _Function.Value);
            }

            foreach (var _Function in _OtherFunctions)
            {
                _LanguageMainFunctions[0].Add(_Function.Key, _Function.Value);
            }

            // Starts at 1, so channel 0 never receives the sync functions, and the bound is
            // inclusive. With _NbChannel = 2, channels 1 and 2 each get "13.6", "63.6" and "72.2".
            for (int i = 1; i <= _NbChannel; i += 1)
            {
                foreach (var _Function in _SyncFunctions)
                {
                    _LanguageMainFunctions[i].Add(_Function.Key, _Function.Value);
                }
            }
            return _LanguageMainFunctions;
        }

        /// <summary>
        /// Maps each added function type to the method that fills it from parsed parameters. Lookup
        /// is by exact runtime type, so a subclass instance would not match these entries. A type
        /// already present in the base table makes Add throw.
        /// </summary>
        protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
        {
            var _Return = base.GetLanguageSpecificFunctionDecoders();
            // The counter spindle type is routed to DecodeG904Function, which this class uses but
            // does not define.
            _Return.Add(typeof(CounterSpindleWorkingGangGTMachine), DecodeG904Function);
            _Return.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), DecodeG908Function);
            _Return.Add(typeof(G923_PP_BASE_BasicExtractor_Management), DecodeG923Function);
            _Return.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), DecodeG945Function);
            return _Return;

        }
        /// <summary>
        /// Fills a coolant-management function from its parameters. The cast throws
        /// InvalidCastException if another type is passed. Each parameter key is tested with
        /// Contains, a substring match, so only the first listed tag found in a key is used. Only
        /// the first code element of each parameter is read; an empty list makes First() throw.
        /// CoolantChannel is overwritten by every matching parameter, so its final value comes from
        /// whichever match the dictionary enumerates last.
        /// </summary>
        private void DecodeG908Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _Context)
        {
            G908_PP_BASE_ASIA_CoolantManagement _G908_PP_BASE_ASIA_CoolantManagement = (G908_PP_BASE_ASIA_CoolantManagement)_Function;

            foreach (var _Param in _FunctionParameters)
            {
                if (_Param.Key.Contains("#4852"))
                {
                    // Read as an integer. A value below zero sets CoolantChannel to true. For
                    // example -1 gives true, while 0 or 3 gives false.
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#4852"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#4852"] < 0);

                }
                else if (_Param.Key.Contains("#9086"))
                {
                    // Same pattern for each remaining tag: store the integer under the tag name,
                    // then recompute CoolantChannel from that value's sign alone.
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9086"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9086"] < 0);
                }
                else if (_Param.Key.Contains("#7801"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#7801"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#7801"] < 0);
                }
                else if (_Param.Key.Contains("#9092"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9092"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9092"] < 0);
                }
                else if (_Param.Key.Contains("#9095"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9095"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9095"] < 0);
                }
                else if (_Param.Key.Contains("#9614"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9614"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9614"] < 0);
                }
                else if (_Param.Key.Contains("#9101"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9101"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9101"] < 0);
                }
                else if (_Param.Key.Contains("#9003"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#9003"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#9003"] < 0);
                }
                else if (_Param.Key.Contains("#1480"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#1480"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#1480"] < 0);
                }
                else if (_Param.Key.Contains("#8329"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#8329"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#8329"] < 0);
                }
                else if (_Param.Key.Contains("#8332"))
                {
                    _G908_PP_BASE_ASIA_CoolantManagement.Variables["#8332"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G908_PP_BASE_ASIA_CoolantManagement.CoolantChannel = (_G908_PP_BASE_ASIA_CoolantManagement.Variables["#8332"] < 0);
                }
            }
        }

        /// <summary>
        /// Fills the basic extractor function. It uses the same substring key matching and the same
        /// rule that the last match decides CoolantChannel as the coolant decoder. Keys containing
        /// neither tag are ignored.
        /// </summary>
        private void DecodeG923Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _Context)
        {
            G923_PP_BASE_BasicExtractor_Management _G923_PP_BASE_BasicExtractor_Management = (G923_PP_BASE_BasicExtractor_Management)_Function;

            foreach (var _Param in _FunctionParameters)
            {
                if (_Param.Key.Contains("#9086"))
                {
                    // Integer read: the sign of this value alone sets CoolantChannel.
                    _G923_PP_BASE_BasicExtractor_Management.Variables["#9086"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G923_PP_BASE_BasicExtractor_Management.CoolantChannel = (_G923_PP_BASE_BasicExtractor_Management.Variables["#9086"] < 0);
                }
                else if (_Param.Key.Contains("#8329"))
                {
                    // Read as a double, not an integer, so a fractional value is kept. For example
                    // -0.5 is stored as -0.5 and sets CoolantChannel to true.
                    _G923_PP_BASE_BasicExtractor_Management.Variables["#8329"] = GetFunctionParameter<double>(_Param.Key, _Param.Value.First());
                    _G923_PP_BASE_BasicExtractor_Management.CoolantChannel = (_G923_PP_BASE_BasicExtractor_Management.Variables["#8329"] < 0);
                }
            }
        }

        /// <summary>
        /// Fills the back-spindle cleaning function. It follows the same pattern as the other
        /// decoders: cast, substring tag match, first element only, and the last match sets
        /// CoolantChannel.
        /// </summary>
        private void DecodeG945Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _FunctionParameters, ProgramContext _Context)
        {
            G945_PP_CTGT_CleaningBackSpindleManagement _G945_PP_CTGT_CleaningBackSpindleManagement = (G945_PP_CTGT_CleaningBackSpindleManagement)_Function;

            foreach (var _Param in _FunctionParameters)
            {
                if (_Param.Key.Contains("#4852"))
                {
                    // Integer read. A negative value marks CoolantChannel true, zero or positive
                    // marks it false.
                    _G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#4852"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G945_PP_CTGT_CleaningBackSpindleManagement.CoolantChannel = (_G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#4852"] < 0);

                }
                else if (_Param.Key.Contains("#4855"))
                {
                    _G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#4855"] = GetFunctionParameter<int>(_Param.Key, _Param.Value.First());
                    _G945_PP_CTGT_CleaningBackSpindleManagement.CoolantChannel = (_G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#4855"] < 0);
                }
                else if (_Param.Key.Contains("#2876"))
                {
                    // Read as a double, like the extractor's second parameter, so -0.25 keeps its
                    // fraction and still sets CoolantChannel.
                    _G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#2876"] = GetFunctionParameter<double>(_Param.Key, _Param.Value.First());
                    _G945_PP_CTGT_CleaningBackSpindleManagement.CoolantChannel = (_G945_PP_CTGT_CleaningBackSpindleManagement.Variables["#2876"] < 0);
                }
            }
        }

        /// <summary>
        /// Builds the M auxiliary function table. Unlike the G override, a channel missing from the
        /// base result is created here instead of causing an exception.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
        {
            //Récupération des fonctions de base.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> _LanguageMAuxFunctions = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
            // Despite its name, this staging table is applied to every channel from 0 to
            // _NbChannel by the loop below.
            Dictionary<string, IInterpretableFunction> _OnlyChan0MAuxsFunctions = new Dictionary<string, IInterpretableFunction>();

            //Chargement des fonctions spécifique au langage
            if (_Features.EnableParallelProgramming)
            {
                // With parallel programming enabled, all five codes get a separate
                // M126A_Management instance. The else branch gives the same five codes
                // M127A_Management instead.
                _OnlyChan0MAuxsFunctions.Add("126A", new M126A_Management());
                _OnlyChan0MAuxsFunctions.Add("127A", new M126A_Management());
                _OnlyChan0MAuxsFunctions.Add("128A", new M126A_Management());
                _OnlyChan0MAuxsFunctions.Add("146U", new M126A_Management());
                _OnlyChan0MAuxsFunctions.Add("147U", new M126A_Management());
            }
            else
            {
                _OnlyChan0MAuxsFunctions.Add("126A", new M127A_Management());
                _OnlyChan0MAuxsFunctions.Add("127A", new M127A_Management());
                _OnlyChan0MAuxsFunctions.Add("128A", new M127A_Management());
                _OnlyChan0MAuxsFunctions.Add("146U", new M127A_Management());
                _OnlyChan0MAuxsFunctions.Add("147U", new M127A_Management());
            }
            // These three codes are added whatever the parallel programming setting is.
            _OnlyChan0MAuxsFunctions.Add("175N", new M175N_Management());
            _OnlyChan0MAuxsFunctions.Add("80", new M80_Management());
            _OnlyChan0MAuxsFunctions.Add("253G", new M253G_Management());

            //Affectation sur les voies
            for (int i = 0; i <= _NbChannel; i += 1)
            {
                // For a channel the base did not provide, ToDictionary makes a new dictionary for
                // that channel. The function instances inside it are still the same objects as in
                // the staging table.
                if (!_LanguageMAuxFunctions.ContainsKey(i))
                {
                    _LanguageMAuxFunctions.Add(i, _OnlyChan0MAuxsFunctions.ToDictionary(a => a.Key, a => a.Value));
                }
                else
                {
                    // For a channel that already exists, the codes are added into it. A code the
                    // base already defined for that channel makes Add throw ArgumentException.
                    foreach (var _AddFunction in _OnlyChan0MAuxsFunctions)
                    {
                        _LanguageMAuxFunctions[i].Add(_AddFunction.Key, _AddFunction.Value);
                    }
                }
            }
            // Every channel from 0 to _NbChannel now holds the same set of M code entries, and
            // they point to shared function instances.
            return _LanguageMAuxFunctions;
        }
    }
}
