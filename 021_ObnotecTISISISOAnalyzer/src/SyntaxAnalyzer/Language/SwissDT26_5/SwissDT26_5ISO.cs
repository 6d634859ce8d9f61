/*
 * Sets up a two-channel ISO language dialect. It seeds start-position variables for several
 * slides, adds G and M function entries to the tables the base class builds, and registers decoder
 * methods that copy E-code parameters into G function objects. Each override calls the base first
 * and then adds or overwrites entries. G and M entries placed with the indexer replace inherited
 * ones under the same key. Decoder entries use Add, so a duplicate type throws instead.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.DTMachine;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_5 
{
	public partial class SwissDT26_5ISO : TMCISOLanguageAsiaMachine2Channel
	{
		/// <summary>
		/// Passes the channel count and features straight to the base and keeps no state of its
		/// own.
		/// </summary>
		public SwissDT26_5ISO(int _NbChannel, FeaturesManagementBase _Features) : base(_NbChannel, _Features) { }

		/// <summary>
		/// Resets inherited variables first. It then stores slide origin and tool-change values
		/// written in millimetres, divided by a factor so the stored value matches the program's
		/// unit.
		/// </summary>
		public override void InitProgramVariables(VariableSettings _Variables, EnumUnit _Unit)
		{
			// Reinit variables
			base.InitProgramVariables(_Variables, _Unit);

			//TMC machine machining in mm
			double FACTEUR = 25.4;
			// For a non-metric unit, X_Origin becomes -9.925 / 25.4 ≈ -0.3907. With
			// EnumUnit.METRIC the factor is 1.0 and -9.925 is stored unchanged.
			if (_Unit == EnumUnit.METRIC) FACTEUR = 1.0;

			//B0
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "X_Origin", -9.925 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Z_Origin", 1.610 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "XS_Origin", -19.61 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "ZS_Origin", 1.610 / FACTEUR);
			//B1
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "X1_Origin", 0.115 / FACTEUR);
			// The origin and tool-change values for B0, B1, G1, C0, L0 and R0 are filed under
			// start-position group 1, while the B2 and G2 values go under group 2.
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Z1_Origin", 2.310 / FACTEUR);
			//B2
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_2, "X2_Origin", 0.115 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_2, "Z2_Origin", 1.560 / FACTEUR);

			//G1
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "X1_Tool_Change", 0.164 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Z1_Tool_Change", 6.500 / FACTEUR); // Tool change value in DT26 machine

			//G2
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_2, "X2_Tool_Change", 0.164 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_2, "Z2_Tool_Change", 6.500 / FACTEUR); // Tool change value in DT26 machine

			//G3
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_3, "X3_Tool_Change", 0.000);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_3, "Z3_Tool_Change", 0.000);
			// G3 values go under group 3. Its tool-change zeros are not divided, which gives the
			// same result in either unit because zero divided by the factor is still zero.
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_3, "X3_Origin", 5.787 / FACTEUR);
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_3, "Z3_Origin", 4.787 / FACTEUR);

			//C0
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Yc_Origin", 0 / FACTEUR);

			//L0
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Y_Origin", 11.4 / FACTEUR);

			//R0
			_Variables.InitVariable(GM.PROGRAM_START_SLIDES_POSITION_1, "Yg", 0 / FACTEUR);
		}

		/// <summary>
		/// Gets the dictionary of G functions (key - code of function, value - instance of IInterpretableFunction).
		/// </summary>
		protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		{
			// Starts from the base table, keyed first by channel number and then by code. The
			// entries below go in through the indexer, so they replace any inherited function
			// under the same key.
			Dictionary<int, Dictionary<string, IInterpretableFunction>> res = base.GetLanguageSpecificGMainFunctions(_NbChannel);
			Dictionary<string, IInterpretableFunction> channel1_gMainFunctions = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> channel2_gMainFunctions = new Dictionary<string, IInterpretableFunction>();
			Dictionary<string, IInterpretableFunction> allChannel_gMainFunctions = new Dictionary<string, IInterpretableFunction>();

			// The channel 1 and channel 2 entries are one instance each, and each is used only by
			// its own channel.
			channel1_gMainFunctions.Add(GM.G_MAIN_943, new CounterSpindleWorkingGangDTMachine());
			channel2_gMainFunctions.Add(GM.G_MAIN_948, new G908_PP_BASE_ASIA_CoolantManagement());
			// Each of these three instances is assigned to every channel the loop below reaches,
			// so all those channels share the same object.
			allChannel_gMainFunctions.Add(GM.G_MAIN_904_PP_BASE, new G923_PP_BASE_BasicExtractor_Management());
			allChannel_gMainFunctions.Add(GM.G_MAIN_907_PP_BASE, new G945_PP_DT_CleaningBackSpindleManagement());
			allChannel_gMainFunctions.Add(GM.G_MAIN_912_PP_BASE, Holder89.CreateCleaningStopFunction());

			// res[1] and res[2] are read, not created, so the base result must already hold
			// channels 1 and 2 or the lookup throws KeyNotFoundException. Channel 2 is written
			// even when _NbChannel is below 2.
			foreach (KeyValuePair<string, IInterpretableFunction> pair in channel1_gMainFunctions)
				res[1][pair.Key] = pair.Value;
			// This runs before the all-channel loop. If an all-channel key equalled a
			// channel-specific key, the all-channel entry written later would replace it.
			foreach (KeyValuePair<string, IInterpretableFunction> pair in channel2_gMainFunctions)
				res[2][pair.Key] = pair.Value;
			// Covers every channel from 1. Each channel it reaches must already exist in
			// the base result.
			for (int i = 1; i <= _NbChannel; i++)
				foreach (KeyValuePair<string, IInterpretableFunction> pair in allChannel_gMainFunctions)
					res[i][pair.Key] = pair.Value;

			return res;
		}

		/// <summary>
		/// Returns the association of compilable object (Type) and it's specific decoder function.
		/// </summary>
		protected override Dictionary<System.Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders()
		{
			// Maps each function type to the method that fills its parameters from parsed codes.
			// Add is used rather than the indexer, so the base must not already hold any of these
			// four types, or Dictionary throws ArgumentException.
			Dictionary<System.Type, ISOLanguageBase.FunctionDecoder> res = base.GetLanguageSpecificFunctionDecoders();
			res.Add(typeof(CounterSpindleWorkingGangDTMachine), DecodeG904Function); // Needed in case of 904 PLOT / THREADING WITH COUNTER SPINDLES used in SwissDT26_5ISO
			res.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), G908_CoolantManagement);
			res.Add(typeof(G923_PP_BASE_BasicExtractor_Management), G923_BasicExtractor_Management);
			res.Add(typeof(G945_PP_DT_CleaningBackSpindleManagement), G945_CleaningBackSpindleManagement);
			return res;
		}

		/// <summary>
		/// Gets the dictionary of M functions list (key - list index, value - list of IInterpretableFunctions)
		/// </summary>
		/// <param name="_NbChannel">Number of channels.</param>
		/// <param name="_Features">Features managements</param> 
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
		{
			// Builds one set of M code entries and merges it into every channel from 1 to
			// _NbChannel, not into channel 1 alone.
			Dictionary<int, IDictionary<string, IInterpretableFunction>> res = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);
			Dictionary<string, IInterpretableFunction> channel1_commonMFunctions = new Dictionary<string, IInterpretableFunction>();

			// The same five codes are registered either way. The high pressure pump feature only
			// decides which factory supplies each entry.
			if (_Features.HasFeature_HighPressurePump())
			{
				channel1_commonMFunctions.Add("M505", SingletonHolder28.CreateEnabledFunction());
				channel1_commonMFunctions.Add("M506", SingletonHolder28.CreateEnabledFunction());
				channel1_commonMFunctions.Add("M326", SingletonHolder28.CreateEnabledFunction());
				channel1_commonMFunctions.Add("M327", SingletonHolder28.CreateEnabledFunction());
				channel1_commonMFunctions.Add("M441", SingletonHolder28.CreateEnabledFunction());
			}
			else
			{
				channel1_commonMFunctions.Add("M505", TokenHolder57.CreateAlternateMAuxFunction());
				channel1_commonMFunctions.Add("M506", TokenHolder57.CreateAlternateMAuxFunction());
				channel1_commonMFunctions.Add("M326", TokenHolder57.CreateAlternateMAuxFunction());
				channel1_commonMFunctions.Add("M327", TokenHolder57.CreateAlternateMAuxFunction());
				channel1_commonMFunctions.Add("M441", TokenHolder57.CreateAlternateMAuxFunction());
			}

			// These three codes are added whatever the feature setting.
			channel1_commonMFunctions.Add("M01", SingletonHolder0275.CreateSpindleFunction());
			channel1_commonMFunctions.Add("M608", Holder27.CreateAuxFunctionB());
			channel1_commonMFunctions.Add("M702", StaticHolder0152.CreateAuxFunctionC());

			// Add multi-channel M Function
			for (int i = 1; i <= _NbChannel; i++)
				if (!res.ContainsKey(i))
					res[i] = new Dictionary<string, IInterpretableFunction>(channel1_commonMFunctions);
				else
					foreach (KeyValuePair<string, IInterpretableFunction> pair in channel1_commonMFunctions)
						res[i][pair.Key] = pair.Value;
			// Every channel from 1 to _NbChannel now holds the set. A channel missing from the
			// base received its own copy, so the channels do not share one dictionary. An existing
			// channel kept its other codes and had these added or replaced. When _NbChannel is
			// zero or less, no channel is changed.
			return res;
		}

		/// <summary>
		/// Casts the function, then walks the parsed code groups. For each group whose current code
		/// is one of eleven E codes, it stores the first element's parameter in the matching
		/// variable. E085 and E032 are read as double and the rest as int, and groups with any
		/// other code are ignored. _Function must be a G908_PP_BASE_ASIA_CoolantManagement, or the
		/// cast throws InvalidCastException.
		/// </summary>
		private void G908_CoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Codes, ProgramContext _Context)
		{
			G908_PP_BASE_ASIA_CoolantManagement func = (G908_PP_BASE_ASIA_CoolantManagement)_Function;
			using (IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Codes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair = enumerator.Current;
					// First() needs each list to hold at least one element, or it throws
					// InvalidOperationException. If two groups give the same code, the one
					// enumerated later overwrites the value stored earlier.
					if (GetCurrentCode(pair.Value) == "E090")
						func.Variables[VariableName.E090].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E091")
						func.Variables[VariableName.E091].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E092")
						func.Variables[VariableName.E092].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E093")
						func.Variables[VariableName.E093].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E094")
						func.Variables[VariableName.E094].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E095")
						func.Variables[VariableName.E095].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E096")
						func.Variables[VariableName.E096].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E016")
						func.Variables[VariableName.E016].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E003")
						func.Variables[VariableName.E003].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E085")
						func.Variables[VariableName.E085].Value = GetFunctionParameter<double>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E032")
						func.Variables[VariableName.E032].Value = GetFunctionParameter<double>(pair.Value, pair.Value.First().SubValues);

				}
			}
		}

		/// <summary>
		/// Follows the same scheme as the coolant decoder but reads only E003, as int, and E085, as
		/// double. Every other code is skipped, and variables whose code is absent are left as they
		/// were.
		/// </summary>
		private void G923_BasicExtractor_Management(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Codes, ProgramContext _Context)
		{
			G923_PP_BASE_BasicExtractor_Management func = (G923_PP_BASE_BasicExtractor_Management)_Function;
			using (IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Codes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair = enumerator.Current;
					if (GetCurrentCode(pair.Value) == "E003")
						func.Variables[VariableName.E003].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E085")
						func.Variables[VariableName.E085].Value = GetFunctionParameter<double>(pair.Value, pair.Value.First().SubValues);
				}
			}
		}

		/// <summary>
		/// Follows the same scheme again, reading E003 as int and E032 as double. The cast requires
		/// a G945_PP_DT_CleaningBackSpindleManagement instance.
		/// </summary>
		private void G945_CleaningBackSpindleManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _Codes, ProgramContext _Context)
		{
			G945_PP_DT_CleaningBackSpindleManagement func = (G945_PP_DT_CleaningBackSpindleManagement)_Function;
			using (IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _Codes.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair = enumerator.Current;
					// As above, an empty code list would make First() throw before any value is
					// read.
					if (GetCurrentCode(pair.Value) == "E003")
						func.Variables[VariableName.E003].Value = GetFunctionParameter<int>(pair.Value, pair.Value.First().SubValues);
					else if (GetCurrentCode(pair.Value) == "E032")
						func.Variables[VariableName.E032].Value = GetFunctionParameter<double>(pair.Value, pair.Value.First().SubValues);
				}
			}
		}
	}
}
