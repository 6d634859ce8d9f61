/*
 * Extends a two-channel ISO language with the variables, M and G function objects and parameter
 * decoders for one machine type. InitProgramVariables declares this machine's input and output
 * program variables, and several outputs are divided by a factor chosen from the unit. The two
 * registration methods take the per-channel dictionaries returned by the base class and add
 * entries to them, so a code the base already registered for that channel makes Dictionary.Add
 * throw. Each decoder casts the function, reads the parsed letters into its properties, and for
 * G908, G923, G945 and G951 fills any property still null from a numbered system variable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.CTMachine;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20V2CE_5
	{
	public partial class CT20V2CE_5_ISO : TMCISOLanguageAsiaMachine2Channel
		{
			//----------------------------------------------//
        public CT20V2CE_5_ISO(int _NbChannel, FeaturesManagementBase _Features):base(_NbChannel, _Features)
		    {
                                }
            //----------------------------------------------//
        public override void InitProgramVariables(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit)
            {
			// The base declarations run first, so the variables declared below come after the
			// inherited set and can coexist with it.
			base.InitProgramVariables(_Variables, _Unit);
			// Divisor for the derived outputs below: 200.2 by default, 38.8524 when the unit is
			// metric. For example, BalladoWayM becomes -9.66 / 200.2 ≈ -0.04825, or -9.66 /
			// 38.8524 ≈ -0.2486 in metric.
			var TrueDistDecalSpinSuppM = 200.2;
			if (_Unit == Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit.METRIC)
                TrueDistDecalSpinSuppM = 38.8524;

			// This is the only variable declared as IN here, with initial value 0.35; every other
			// declaration in this method is OUT.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.IN, "CounterSpindleAngle", 0.35);
			// A -1.0 initial value, not scaled by the unit divisor.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "WorkAscsMoveDistM", -1.0);
			// The quotient is evaluated once, here, from the divisor chosen above, and the
			// declared value is that fixed number.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "BalladoWayM", -9.66 / TrueDistDecalSpinSuppM);

			// Same pattern as BalladoWayM: -4.66 / 200.2 ≈ -0.02328, or ≈ -0.1199 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "BalladoWayDM", -4.66 / TrueDistDecalSpinSuppM);
			// -19.44 / 200.2 ≈ -0.0971, or ≈ -0.5004 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "ToolingBalladoDistM", -19.44 / TrueDistDecalSpinSuppM);
			// -11.22 / 200.2 ≈ -0.05604, or ≈ -0.2888 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "Work3UpTurretAtWorkingGangM", -11.22 / TrueDistDecalSpinSuppM);
			// -3.32 / 200.2 ≈ -0.01658, or ≈ -0.08545 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "W52UpToothToothM", -3.32 / TrueDistDecalSpinSuppM);

			// -9.5 / 200.2 ≈ -0.04745, or ≈ -0.2445 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "W53UpToothToothM", -9.5 / TrueDistDecalSpinSuppM);
			// -12.78 / 200.2 ≈ -0.06384, or ≈ -0.3289 in metric.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "W54UpToothToothM", -12.78 / TrueDistDecalSpinSuppM);
			// Zero divided by the positive divisor is 0.0 in either unit.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "W55UpToothToothM", 0.0 / TrueDistDecalSpinSuppM);
			// From here on the values are literals that are not divided, so they are the same for
			// both units.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM", 200.35);

			// The three StationCycle values differ from one another: 199.35, 207.27 and 204.312.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "StationCycleMoveCycleColletM", 199.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "StationCycleMoveCycleColletM2", 207.27);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "StationCycleMoveCycleColletM3", 204.312);
			// LoadSpindleMoveCycleColletM1 through M9 all start at 200.35, the same as
			// LoadSpindleMoveCycleColletM.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM1", 200.35);

			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM2", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM3", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM4", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM5", 200.35);

			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM6", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM7", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM8", 200.35);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "LoadSpindleMoveCycleColletM9", 200.35);

			// PolBladeCode starts at -1.0 and PolBladeCountM at 0.0.
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "PolBladeCode", -1.0);
			_Variables.Declare(ISOAnalyzer.Interpreter.Data.VariableType.OUT, "PolBladeCountM", 0.0);
				}
            //----------------------------------------------//
        protected override Dictionary<int, IDictionary<string,Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, FeaturesManagementBase _Features)
            {
            // Per-channel maps from the base, keyed by channel number; the entries built below are
            // merged into them.
            var descH = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

            //BASE
            var baseMAuxFuncs = new Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();

            //WorkPartToChuckLoading
			if(_Features.Has3rdSided)
				{
					// When Has3rdSided is set, the four loading codes use the machine-specific
					// subclass. Each Add creates its own instance, so no two codes share a loading
					// object.
					baseMAuxFuncs.Add("M11", new PanelLoadingWorkPartFunctionCT20V2CE_5());
					baseMAuxFuncs.Add("M12", new PanelLoadingWorkPartFunctionCT20V2CE_5());
					baseMAuxFuncs.Add("M13", new PanelLoadingWorkPartFunctionCT20V2CE_5());
					baseMAuxFuncs.Add("M32", new PanelLoadingWorkPartFunctionCT20V2CE_5());
				}
			else
				{
					// Without a third side, the same four codes map to the generic loading
					// function instead.
					baseMAuxFuncs.Add("M11",new PanelLoadingWorkPartFunction());
					baseMAuxFuncs.Add("M12",new PanelLoadingWorkPartFunction());
					baseMAuxFuncs.Add("M13",new PanelLoadingWorkPartFunction());
					baseMAuxFuncs.Add("M32",new PanelLoadingWorkPartFunction());
				}

            //CadencesAbsenceFunction
            baseMAuxFuncs.Add("M71", new CadencesAbsenceFunctionCT20V2CE_5());

            //ChannelDependent
            for (int channel = 1; channel <= _NbChannel; channel++)
                {
				// Channels are numbered 1 to _NbChannel. A missing channel gets a new dictionary
				// copied from baseMAuxFuncs. The copy duplicates the references, so every channel
				// shares the same function instances, and the M71 object is one object across
				// channels. An existing channel gets the entries added one by one, and any code it
				// already holds throws ArgumentException.
				if (!descH.ContainsKey(channel))
					descH.Add(channel, new Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>(baseMAuxFuncs));
				else
					foreach (var kvp in baseMAuxFuncs)
						descH[channel].Add(kvp.Key, kvp.Value);
					}

			// The base dictionary is returned after being modified in place, not a copy of it.
			return descH;
            }
            //----------------------------------------------//
        protected override Dictionary<int, Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		    {
			// The base G-function maps per channel; the three local groups below each go to a
			// different set of channels.
			var descH = base.GetLanguageSpecificGMainFunctions(_NbChannel);

			// The main group goes to the FORWARD channel only.
			var fctMainF = new Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();
			// The shared-link group goes to the REVERSE channel only.
			var fctFictSharedLinkF = new Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();
			// The specification group goes to every channel from 1 to _NbChannel.
			var fctSpecificationF = new Dictionary<string, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();

			// G904 is registered here, and its decoder DecodeG904Function is mapped by type in
			// GetLanguageSpecificFunctionDecoders.
			fctMainF.Add("G904", new CounterSpindleWorkingGangCTMachine());

			// G908 is registered only on the REVERSE channel.
			fctFictSharedLinkF.Add("G908", new G908_PP_BASE_ASIA_CoolantManagement());
			fctSpecificationF.Add("G923", new G923_PP_BASE_BasicExtractor_Management());
			fctSpecificationF.Add("G945", new G945_PP_CTGT_CleaningBackSpindleManagement());

			// G951, G952 and G953 are registered only on the FORWARD channel.
			fctMainF.Add("G951", new PolygoningFunctionCT200());
			fctMainF.Add("G952", new HobbingMode());
			fctMainF.Add("G953", new ThreadMillingMode());

			// The indexer throws KeyNotFoundException if the base has no FORWARD entry, and Add
			// throws if a code is already there.
			foreach (var kvp in fctMainF)
				descH[(int)EnumChannel.FORWARD].Add(kvp.Key, kvp.Value);
			// The REVERSE channel likewise needs an existing entry in descH.
			foreach (var kvp in fctFictSharedLinkF)
				descH[(int)EnumChannel.REVERSE].Add(kvp.Key, kvp.Value);

			// The same G923 and G945 instances are added to each channel, so channels share these
			// objects. This requires every channel from 1 to _NbChannel to be present in descH.
			for (int channel = 1; channel <= _NbChannel; channel++)
				{
				foreach (var kvp in fctSpecificationF)
					descH[channel].Add(kvp.Key, kvp.Value);
				}

			return descH;
			}
		//------------------------------------------------//
		protected override Dictionary<Type, FunctionDecoder> GetLanguageSpecificFunctionDecoders()
			{
			// Maps function types to decoder methods. Adding a type that the base already maps
			// throws ArgumentException.
			var unitaryFctD = base.GetLanguageSpecificFunctionDecoders();

			// Every type added here is the type its decoder casts to.
			unitaryFctD.Add(typeof(CounterSpindleWorkingGangCTMachine), DecodeG904Function);

			unitaryFctD.Add(typeof(G908_PP_BASE_ASIA_CoolantManagement), decodeG908Function);
			unitaryFctD.Add(typeof(G923_PP_BASE_BasicExtractor_Management), decodeG923Function);
			unitaryFctD.Add(typeof(G945_PP_CTGT_CleaningBackSpindleManagement), decodeG945Function);

			// The key is PolygoningFunction, the type DecodeG951Function casts to.
			unitaryFctD.Add(typeof(PolygoningFunction), DecodeG951Function);

			// G952 and G953 decoders fill the same nine properties that G951 fills, but apply no
			// fallbacks.
			unitaryFctD.Add(typeof(HobbingMode), DecodeG952Function);
			unitaryFctD.Add(typeof(ThreadMillingMode), DecodeG953Function);

			return unitaryFctD;
			}
		//------------------------------------------------//
		private void decodeG908Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// A function of any other type makes this cast throw InvalidCastException.
			G908_PP_BASE_ASIA_CoolantManagement g908Function = (G908_PP_BASE_ASIA_CoolantManagement)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// Keys are matched by their first letter, so a key such as "P1" also sets
				// ActionCase. If two keys begin with the same letter, the one enumerated later
				// overwrites the earlier value. Keys with other letters are ignored. Only the
				// first parameter of the first element is read, and an empty list makes First()
				// throw.
				if (codeElements.Key.StartsWith("P"))
					g908Function.ActionCase = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("D"))
					g908Function.PAmountSurface = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("Q"))
					g908Function.PPressureSurface = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("R"))
					g908Function.PCutVolume = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("H"))
					g908Function.DirectCoolingHP = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("B"))
					g908Function.ShakeUptoWaterP = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("C"))
					g908Function.DirectCoolingVP = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				}
			// The fallbacks run only after the loop, so a letter given in the block always wins. A
			// property is filled from its system variable only if it is still null. Integer
			// properties cast the interpreted result to int?.
			if (g908Function.ActionCase == null)
				{
				// #10610 is also the fallback for the P action case in the G923 and G945 decoders.
				g908Function.ActionCase = (int?)InterpretExpression("#10610");
				}
			if (g908Function.PAmountSurface == null)
				{
				g908Function.PAmountSurface = InterpretExpression("#10618");
				}
			if (g908Function.PPressureSurface == null)
				{
				g908Function.PPressureSurface = (int?)InterpretExpression("#10626");
				}
			if (g908Function.PCutVolume == null)
				{
				g908Function.PCutVolume = (int?)InterpretExpression("#10634");
				}
			if (g908Function.DirectCoolingHP == null)
				{
				g908Function.DirectCoolingHP = (int?)InterpretExpression("#10642");
				}
			if (g908Function.ShakeUptoWaterP == null)
				{
				g908Function.ShakeUptoWaterP = (int?)InterpretExpression("#10650");
				}
			if (g908Function.DirectCoolingVP == null)
				{
				g908Function.DirectCoolingVP = InterpretExpression("#10658");
				}
			}
		//------------------------------------------------//
		private void decodeG923Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// Reads R as a double duration and P and Q as ints; any other letter is ignored.
			G923_PP_BASE_BasicExtractor_Management g923Function = (G923_PP_BASE_BasicExtractor_Management)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// The same first-letter matching and first-parameter rule as in the G908 decoder
				// apply here.
				if (codeElements.Key.StartsWith("R"))
					g923Function.PExtractorDuration = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("P"))
					g923Function.PActionCase = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("Q"))
					g923Function.PPressureSurface = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				}
			// P and Q share their fallback variables with G908, #10610 and #10626.
			if (g923Function.PActionCase == null)
				{
				g923Function.PActionCase = (int?)InterpretExpression("#10610");
				}
			if (g923Function.PPressureSurface == null)
				{
				g923Function.PPressureSurface = (int?)InterpretExpression("#10626");
				}
			if (g923Function.PExtractorDuration == null)
				{
				// Only the duration uses #10666, a variable that no other decoder here reads.
				g923Function.PExtractorDuration = InterpretExpression("#10666");
				}
			}
		//------------------------------------------------//
		private void decodeG945Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// A function that is not G945_PP_CTGT_CleaningBackSpindleManagement makes this cast
			// throw.
			G945_PP_CTGT_CleaningBackSpindleManagement g945Function = (G945_PP_CTGT_CleaningBackSpindleManagement)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// P is read as an int, C as a double duration and V as an int, each from the first
				// parameter of the first element.
				if (codeElements.Key.StartsWith("P"))
					g945Function.ActionCase = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("C"))
					g945Function.BackSpdlAirBlastingDuration = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("V"))
					g945Function.CleaningSyncMeshad = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				}
			// Each of the three fallbacks applies only when its letter was absent from the block.
			if (g945Function.ActionCase == null)
				{
				g945Function.ActionCase = (int?)InterpretExpression("#10610");
				}
			if (g945Function.BackSpdlAirBlastingDuration == null)
				{
				// This duration is left uncast, while the other two fallbacks are cast to int?.
				g945Function.BackSpdlAirBlastingDuration = InterpretExpression("#11164");
				}
			if (g945Function.CleaningSyncMeshad == null)
				{
				g945Function.CleaningSyncMeshad = (int?)InterpretExpression("#10674");
				}
			}
		//------------------------------------------------//

		public override void DecodeG951Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// This override replaces the base G951 decoding, and the CT20V2CE_5 language maps
			// PolygoningFunction to it.
			PolygoningFunction g951Function = (PolygoningFunction)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// Nine letters are read: P, Q, E and W as ints; O, R, C, X and B as doubles.
				if (codeElements.Key.StartsWith("P"))
					g951Function.BladeCode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("Q"))
					g951Function.BladeCount = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("O"))
					g951Function.UpMarginM = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("R"))
					g951Function.CutSpeedMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("E"))
					g951Function.DivideGrindingMode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("C"))
					g951Function.BladeWeightKg = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("W"))
					g951Function.BarringRotateSpeedMeter = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("X"))
					g951Function.CoolingControlMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("B"))
					g951Function.BarringRotateAngle = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();

				}

			// After the loop, each of the nine properties still null is filled from its own system
			// variable.
			if (g951Function.BladeCode == null)
				{
				// BladeCode and BladeCount fall back to #9086 and #9101.
				g951Function.BladeCode = (int?)InterpretExpression("#9086");
				}
			if (g951Function.BladeCount == null)
				{
				g951Function.BladeCount = (int?)InterpretExpression("#9101");
				}
			if (g951Function.UpMarginM == null)
				{
				g951Function.UpMarginM = InterpretExpression("#10682");
				}
			if (g951Function.CutSpeedMMin == null)
				{
				g951Function.CutSpeedMMin = InterpretExpression("#9003");
				}
			if (g951Function.DivideGrindingMode == null)
				{
				g951Function.DivideGrindingMode = (int?)InterpretExpression("#10690");
				}
			if (g951Function.BladeWeightKg == null)
				{
				g951Function.BladeWeightKg = InterpretExpression("#9610");
				}
			if (g951Function.BarringRotateSpeedMeter == null)
				{
				g951Function.BarringRotateSpeedMeter = (int?)InterpretExpression("#9089");
				}
			if (g951Function.CoolingControlMMin == null)
				{
				g951Function.CoolingControlMMin = InterpretExpression("#9095");
				}
			if (g951Function.BarringRotateAngle == null)
				{
				g951Function.BarringRotateAngle = InterpretExpression("#9000");
				}
			}

		//------------------------------------------------//
		public override void DecodeG952Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// The letter-to-property mapping is the same as G951's, but nothing follows the loop.
			// Any letter absent from the block leaves its property at whatever value the object
			// already had.
			HobbingMode g952Function = (HobbingMode)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// The first-letter matching and first-parameter reading are the same as in the
				// other decoders.
				if (codeElements.Key.StartsWith("P"))
					g952Function.BladeCode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("Q"))
					g952Function.BladeCount = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("O"))
					g952Function.UpMarginM = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("R"))
					g952Function.CutSpeedMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("E"))
					g952Function.DivideGrindingMode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("C"))
					g952Function.BladeWeightKg = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("W"))
					g952Function.BarringRotateSpeedMeter = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("X"))
					g952Function.CoolingControlMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("B"))
					g952Function.BarringRotateAngle = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();

				}
			}

		//------------------------------------------------//
		public override void DecodeG953Function(Functions.IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
			{
			// The mapping matches G951 and G952, and as in G952 no fallback values are read after
			// the loop.
			ThreadMillingMode g953Function = (ThreadMillingMode)_Function;

			foreach (var codeElements in _SyntaxCodeElements)
				{
				// A key such as "P2" also matches here, because only its first letter is compared.
				if (codeElements.Key.StartsWith("P"))
					g953Function.BladeCode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("Q"))
					g953Function.BladeCount = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("O"))
					g953Function.UpMarginM = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("R"))
					g953Function.CutSpeedMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("E"))
					g953Function.DivideGrindingMode = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("C"))
					g953Function.BladeWeightKg = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("W"))
					g953Function.BarringRotateSpeedMeter = GetFunctionParameter<int>(codeElements.Value.First()).First().ToObject<int>();
				else if (codeElements.Key.StartsWith("X"))
					g953Function.CoolingControlMMin = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();
				else if (codeElements.Key.StartsWith("B"))
					g953Function.BarringRotateAngle = GetFunctionParameter<double>(codeElements.Value.First()).First().ToObject<double>();

				}
			}
		//------------------------------------------------//
		}
	}
