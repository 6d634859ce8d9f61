/*
 * Extends a channel-based part-program language with its own setup, function tables and cycle
 * decoders. InitProgramVariables adds four instructions after the base has initialized the program
 * variables. The table builders each take the base's per-channel dictionary, extend it in place
 * and return it, so they rely on the base having created every slot they index; Dictionary.Add
 * throws ArgumentException on any name or type the base already registered. Each decoder casts the
 * interpreted function to its cycle type, copies the first syntax element of every recognized
 * parameter name into the cycle as an int or double, and flags that element. Channel loops take
 * their start and step from embedded data and run up to and including the channel count passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDeco16PTO_10
{
	/// <summary>
	/// Every override below first asks the base for its version and extends that result instead of
	/// replacing it, so anything the base registers stays in place and the additions here must not
	/// collide with it.
	/// </summary>
	public class EvoDECO16PTO_10 : PtoLanguageBase
    {
		/// <summary>
		/// Passes the channel count and feature set straight to the base; the class declares no
		/// fields of its own.
		/// </summary>
		public EvoDECO16PTO_10(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features) : base(_NbChannel, _Features) { }

		#region Program Initialization

		/// <summary>
		/// Adds four instructions to the program's initial set. Each is built the same way: a
		/// channel variable taken from _Variables is wrapped with an embedded integer, paired with
		/// a second embedded integer, and given a call value made from an embedded integer, an
		/// embedded double and one string resource that all four share. _Unit is only forwarded to
		/// the base.
		/// </summary>
		public override void InitProgramVariables(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableSettings _Variables, Obnotec.ISIS.ISOAnalyzer.Data.EnumUnit _Unit) {
			// Runs before the additions so that whatever the base does to _Variables has already
			// happened when the channel variable is read from it below.
			base.InitProgramVariables(_Variables, _Unit);

			// Each of the four lines reads its own group of embedded values; a new line needs a
			// fresh group of offsets, since reusing a group would only repeat the same values.
			TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(71632)), EmbeddedDataReader.ReadInt32(71636), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(71640), EmbeddedDataReader.ReadDouble(71644), StringResources.ReadString(12260)));
			TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(71652)), EmbeddedDataReader.ReadInt32(71656), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(71660), EmbeddedDataReader.ReadDouble(71664), StringResources.ReadString(12260)));
			TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(71672)), EmbeddedDataReader.ReadInt32(71676), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(71680), EmbeddedDataReader.ReadDouble(71684), StringResources.ReadString(12260)));
			TokenHolder2.AddInstruction(InstanceHolder0902.WrapExpression(VariableSettingsAccessor.GetChannelVariable(_Variables), EmbeddedDataReader.ReadInt32(71692)), EmbeddedDataReader.ReadInt32(71696), VariableValueFactory.CreateCall(EmbeddedDataReader.ReadInt32(71700), EmbeddedDataReader.ReadDouble(71704), StringResources.ReadString(12260)));
		}

		#endregion

		#region Language Functions and Variables

		/// <summary>
		/// Builds the table of auxiliary M functions, keyed first by channel number and then by
		/// function name. One name-to-function dictionary is prepared for this language and merged
		/// into every channel in the embedded range. _Features is only forwarded to the base.
		/// </summary>
		protected override Dictionary<int, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificMAuxFunctions(int _NbChannel, Obnotec.TISIS.ISOAnalyzer.Data.Features.FeaturesManagementBase _Features) {
			// The base call comes first so its entries exist before this language's are merged;
			// this same dictionary instance is modified in place and returned.
			Dictionary<int, IDictionary<String, IInterpretableFunction>> auxMFunctionsDictionary = base.GetLanguageSpecificMAuxFunctions(_NbChannel, _Features);

			// Built once and reused for every channel by the loop below, not rebuilt per channel.
			IDictionary<String, IInterpretableFunction> channelMAuxFunctions = new Dictionary<string, IInterpretableFunction>();
			// The seventeen names come from string resources and must resolve to distinct strings,
			// because Dictionary.Add throws ArgumentException on a repeated key. Twelve of them
			// map to functions from the CreateAlternateMAuxFunction factory; the other five each
			// use a factory of their own.
			channelMAuxFunctions.Add(StringResources.ReadString(11162), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11176), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11169), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11212), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11194), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11203), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11071), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11094), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11108), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11101), InstanceHolder1138.Create());
			channelMAuxFunctions.Add(StringResources.ReadString(11126), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11144), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(11153), TokenHolder57.CreateAlternateMAuxFunction());
			channelMAuxFunctions.Add(StringResources.ReadString(12612), InstanceHolder0924.Create());
			channelMAuxFunctions.Add(StringResources.ReadString(8349), InstanceHolder566.Create());
			channelMAuxFunctions.Add(StringResources.ReadString(8356), SelfHolder0252.Create());
			channelMAuxFunctions.Add(StringResources.ReadString(12253), SingletonHolder0942.Create());

            // Visits start, start + step, start + 2 × step and so on while the value stays at or
            // below _NbChannel, with start and step read from embedded data. The step must be
            // positive for the loop to end, and a start above _NbChannel leaves the base table
            // unchanged.
            for (int i = EmbeddedDataReader.ReadInt32(71712); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(71716))
			{
				//Si aucune fonction auxiliaire de redéfinition de messages dans ce canal alors créer un dictionnaire de fonction pour ce canal et
				//lui assigner le dictionnaire des fonctions de redéfinition de messages
				if (!auxMFunctionsDictionary.ContainsKey(i))
				{
					// Stores the dictionary object itself, not a copy, so every channel that had
					// no entry points at the same dictionary and a later Add made through one of
					// those channels is seen by all of them.
					auxMFunctionsDictionary.Add(i, channelMAuxFunctions);
				}
				//Si non ajouter un à un chaque fonction au dictionnaire des fonctions auxiliaire de redéfinition de messages pour ne pas écraser
				//les messages déjà présents
				else
				{
					foreach (KeyValuePair<string, IInterpretableFunction> pair in channelMAuxFunctions)
					{
						// Channels the base already filled keep their own dictionary and get the
						// entries one at a time. Add throws ArgumentException if the base already
						// registered the same name on that channel, so these names must not
						// overlap the base's. The function objects are shared between channels,
						// not duplicated.
						auxMFunctionsDictionary[i].Add(pair.Key, pair.Value);
					}
				}
			}

			// Returns the base's dictionary instance, now extended for every channel in range.
			return auxMFunctionsDictionary;
		}

		/// <summary>
		/// Same shape as the M-aux builder: it starts from the base's per-channel G auxiliary table
		/// and merges this language's name-to-function entries into each channel in the embedded
		/// range.
		/// </summary>
		protected override Dictionary<int, IDictionary<String, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel) {
			Dictionary<int, IDictionary<String, IInterpretableFunction>> auxGFunctionsDictionary = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

			IDictionary<String, IInterpretableFunction> channelGAuxFunctions = new Dictionary<string, IInterpretableFunction>();

			// Same bounds rule as the M-aux loop: embedded start and step, with _NbChannel
			// included as the upper bound.
			for (int i = EmbeddedDataReader.ReadInt32(71720); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(71724))
			{
				foreach (KeyValuePair<string, IInterpretableFunction> pair in channelGAuxFunctions)
				{
					// Unlike the M-aux merge, no entry is created for a missing channel. The
					// indexer throws KeyNotFoundException unless the base already holds channel i,
					// so the base must provide every channel in the range.
					auxGFunctionsDictionary[i].Add(pair.Key, pair.Value);
				}
			}

			return auxGFunctionsDictionary;
		}

		/// <summary>
		/// Builds the table of main G functions. The base table is extended in two ways: four lists
		/// are each merged into a single fixed slot whose key is read from embedded data, and one
		/// list is merged into every channel in the embedded range. Every slot addressed here must
		/// already exist in the base table, since the indexer throws KeyNotFoundException on a
		/// missing key.
		/// </summary>
		protected override Dictionary<int, Dictionary<String, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel) {
			Dictionary<int, Dictionary<String, IInterpretableFunction>> iPLCFunctionDictionary = base.GetLanguageSpecificGMainFunctions(_NbChannel);

			Dictionary<String, IInterpretableFunction> listOfGFunctionsGroup1 = new Dictionary<String, IInterpretableFunction>();
			Dictionary<String, IInterpretableFunction> listOfGFunctionsGroup2 = new Dictionary<String, IInterpretableFunction>();
			// Each local list is tied to exactly one destination by its merge loop further down,
			// so the list an entry is put into decides which slot or slots it becomes visible in.
			Dictionary<String, IInterpretableFunction> listOfGFunctionsAvailableForPLC = new Dictionary<String, IInterpretableFunction>();
			Dictionary<String, IInterpretableFunction> listOfGFunctionDecoded = new Dictionary<String, IInterpretableFunction>();
			Dictionary<String, IInterpretableFunction> listOfGFunctionsUsedInAllChannels = new Dictionary<String, IInterpretableFunction>();

			// The same name is added here and to listOfGFunctionDecoded, each time with a
			// different object. Both survive only because the two lists are merged into slots read
			// from different embedded offsets; if those offsets ever gave the same key, the second
			// Add would throw ArgumentException.
			listOfGFunctionsAvailableForPLC.Add(StringResources.ReadString(8450), InstanceHolder0646.Create());
			listOfGFunctionDecoded.Add(StringResources.ReadString(8450), FontCatalog.Create());
			// Entries in this list are added to every channel in range, and every channel receives
			// the same object references rather than separate instances.
			listOfGFunctionsUsedInAllChannels.Add(StringResources.ReadString(12339), SelfInstanceHolder106.Create());
			listOfGFunctionsUsedInAllChannels.Add(StringResources.ReadString(12318), Gorse.Create());
			listOfGFunctionsUsedInAllChannels.Add(StringResources.ReadString(12225), InstanceHolder183.Create());
			listOfGFunctionDecoded.Add(StringResources.ReadString(11900), InstanceHolder406.Create());
			listOfGFunctionsUsedInAllChannels.Add(StringResources.ReadString(12325), SelfHolder0752.Create());
			listOfGFunctionDecoded.Add(StringResources.ReadString(12232), SingletonHolder081.Create());
			listOfGFunctionDecoded.Add(StringResources.ReadString(11893), StaticHolder080.Create());
			listOfGFunctionsUsedInAllChannels.Add(StringResources.ReadString(12246), InstanceHolder07.Create());

            // Each of these four loops targets one slot. Add throws ArgumentException if the base
            // already placed the same name in that slot.
            foreach (KeyValuePair<String, IInterpretableFunction> pair in listOfGFunctionsGroup1)
			{
				iPLCFunctionDictionary[EmbeddedDataReader.ReadInt32(71728)].Add(pair.Key, pair.Value);
			}
			foreach (KeyValuePair<String, IInterpretableFunction> pair in listOfGFunctionsGroup2)
			{
				iPLCFunctionDictionary[EmbeddedDataReader.ReadInt32(71732)].Add(pair.Key, pair.Value);
			}
			foreach (KeyValuePair<String, IInterpretableFunction> pair in listOfGFunctionsAvailableForPLC)
			{
				iPLCFunctionDictionary[EmbeddedDataReader.ReadInt32(71736)].Add(pair.Key, pair.Value);
			}
			// Merges the decoded list, which shares its first name with the list merged just
			// above, into a slot of its own.
			foreach (KeyValuePair<String, IInterpretableFunction> pair in listOfGFunctionDecoded)
			{
				iPLCFunctionDictionary[EmbeddedDataReader.ReadInt32(71740)].Add(pair.Key, pair.Value);
			}

            // Uses embedded start and step and includes _NbChannel as the upper bound. If one of
            // the fixed slots above falls inside this range, the all-channel names must also
            // differ from the names already merged into that slot.
            for (int i = EmbeddedDataReader.ReadInt32(71744); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(71748))
            {
			foreach (KeyValuePair<String, IInterpretableFunction> pair in listOfGFunctionsUsedInAllChannels)
			{
				iPLCFunctionDictionary[i].Add(pair.Key, pair.Value);
			}
			}
			// Returns the base's dictionary instance after the in-place extension.
			return iPLCFunctionDictionary;
            }

		/// <summary>
		/// Registers one decoder per cycle type, ten in all, on top of the base's decoders. Each
		/// key is the exact type its decoder casts to, so a mismatched pair fails with
		/// InvalidCastException when that decoder runs. Add throws ArgumentException if the base
		/// already maps the same type.
		/// </summary>
		protected override Dictionary<Type, ISOLanguageBase.FunctionDecoder> GetLanguageSpecificFunctionDecoders() {
			Dictionary<Type, ISOLanguageBase.FunctionDecoder> functionDecoders = base.GetLanguageSpecificFunctionDecoders();

			// Method groups convert to FunctionDecoder delegates bound to this instance, so the
			// private decoders below can be reached through the table.
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G900_C3_EvoDECO_InitializationProgram), DecodeG900C3PTOFunction);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G900_ChannelBackSpindle_InitializationProgram), DecodeG900BackSpindlePTOFunction);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G902_EvoDECO16_CheckOperationSensor), DecodeG902EvoDECO16_CheckOperationSensor);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G903_EvoDECO16_ToolIndexing), DecodeG903EvoDECO16_ToolIndexing);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G908_EvoDECO_CoolantManagement), DecodeG908EvoDECO_CoolantManagement);
            functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G919_ConditionalExtractionPart), DecodeG919ConditionalExtractionPart);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G920_EvoDECO_AxesUsing), DecodeG920EvoDECO_AxesUsing);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G923_EvoDECO16_PartManipulatorManagement), DecodeG923);
			functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G924_TakenPart), DecodeG924TakenPart);
            functionDecoders.Add(typeof(Obnotec.TISIS.ISOAnalyzer.Cycles.G945_EvoDECO_CleaningBackSpindleManagement), DecodeG945EvoDECO_CleaningBackSpindleManagement);

            return functionDecoders;
		}

		/// <summary>
		/// The cast is the method's only effect: it throws InvalidCastException if _Function is not
		/// this initialization cycle. No syntax element is read or flagged.
		/// </summary>
		protected void DecodeG900C3PTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G900_C3_EvoDECO_InitializationProgram function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G900_C3_EvoDECO_InitializationProgram)_Function;
		}

		/// <summary>
		/// As in the decoder above, for the back-spindle initialization cycle, the cast is the only
		/// work done.
		/// </summary>
		protected void DecodeG900BackSpindlePTOFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			Obnotec.TISIS.ISOAnalyzer.Cycles.G900_ChannelBackSpindle_InitializationProgram function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G900_ChannelBackSpindle_InitializationProgram)_Function;
		}

		/// <summary>
		/// Pattern shared by every decoder from here on. The method casts _Function to its cycle
		/// type, then walks the syntax elements grouped by parameter name. For a recognized name,
		/// the base's GetFunctionParameter converts the first element to int or double, the value
		/// is stored on the cycle under that same name, and the element is flagged. Names that
		/// match nothing are skipped, and elements after the first under a name are neither stored
		/// nor flagged.
		/// </summary>
		private void DecodeG902EvoDECO16_CheckOperationSensor(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G902_EvoDECO16_CheckOperationSensor function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G902_EvoDECO16_CheckOperationSensor)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				// Only one parameter name is recognized for this cycle, and it is read as an int.
				if (keyValuePair.Key.Equals(StringResources.ReadString(4852))) {
					// First() throws InvalidOperationException on an empty list, so each name
					// present in _SyntaxCodeElements must carry at least one element.
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					// The flag value is an embedded integer compared with zero, so any nonzero
					// value gives true. The flag is set only after SetParameter returns, so if
					// conversion or storing throws, the element stays unflagged.
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71752) != 0);
				}
			}
		}

		/// <summary>
		/// Recognizes seven parameter names: three read as int and four as double. The else-if
		/// chain stops at the first match, so a name equal to two of these resource strings would
		/// take only the earlier branch.
		/// </summary>
		private void DecodeG903EvoDECO16_ToolIndexing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G903_EvoDECO16_ToolIndexing function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G903_EvoDECO16_ToolIndexing)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				if (keyValuePair.Key.Equals(StringResources.ReadString(4852))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71800) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9000))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9000), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71804) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8338))) {
					// From here the values are converted to double instead of int. The type
					// argument decides what GetFunctionParameter produces and so what the cycle
					// receives.
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8338), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71808) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(1480))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(1480), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71812) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(2879))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2879), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71816) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(2873))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2873), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71820) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(3165))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(3165), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71824) != 0);
				}
			}
		}

		/// <summary>
		/// Recognizes eleven parameter names, all read as int. Some of these names are read as
		/// double by other decoders in this class, so the conversion type belongs to the cycle, not
		/// to the name.
		/// </summary>
		private void DecodeG908EvoDECO_CoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G908_EvoDECO_CoolantManagement function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G908_EvoDECO_CoolantManagement)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				if (keyValuePair.Key.Equals(StringResources.ReadString(4852))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71756) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9086))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9086), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71760) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(7801))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(7801), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71764) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9092))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9092), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71768) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9095))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9095), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71772) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9614))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9614), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71776) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9101))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9101), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71780) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9003))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9003), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71784) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(1480))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(1480), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71788) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8329))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71792) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8332))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8332), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71796) != 0);
				}
			}
		}

		/// <summary>
		/// Recognizes fourteen parameter names for this cycle, and all but one are read as int.
		/// </summary>
		private void DecodeG923(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			Obnotec.TISIS.ISOAnalyzer.Cycles.G923_EvoDECO16_PartManipulatorManagement function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G923_EvoDECO16_PartManipulatorManagement)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
			{
				if (keyValuePair.Key.Equals(StringResources.ReadString(9074)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9074), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71872) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9077)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9077), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71876) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9080)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9080), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71880) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9083)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9083), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71884) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9086)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9086), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71888) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(7801)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(7801), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71892) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9092)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9092), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71896) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9095)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9095), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71900) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9614)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9614), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71904) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9098)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9098), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71908) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9101)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9101), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71912) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8329)))
				{
					// The only double conversion in this decoder; the coolant decoder above reads
					// the same name as an int.
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8329), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71916) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8332)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8332), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71920) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(8335)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8335), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71924) != 0);
				}

			}
		}

		/// <summary>
		/// Recognizes two names: the first is read as int and the second as double.
		/// </summary>
		private void DecodeG919ConditionalExtractionPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G919_ConditionalExtractionPart function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G919_ConditionalExtractionPart)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				if (keyValuePair.Key.Equals(StringResources.ReadString(4852))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71828) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(4855))) {
					// The axes and cleaning decoders below read this same name as an int.
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71832) != 0);
				}
			}
		}

		/// <summary>
		/// Does two things for each name. It first reports repeated occurrences, then stores the
		/// first occurrence as the other decoders do. Both steps run for the same name, so a name
		/// that repeats too often is reported and still stored. All seven recognized names are read
		/// as int.
		/// </summary>
		private void DecodeG920EvoDECO_AxesUsing(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G920_EvoDECO_AxesUsing function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G920_EvoDECO_AxesUsing)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				// Three names are exempt and may appear any number of times. Any other name is
				// checked when its element count exceeds an embedded threshold, whether or not the
				// chain below recognizes it.
				if (!keyValuePair.Key.Equals(StringResources.ReadString(8213))
					&& !keyValuePair.Key.Equals(StringResources.ReadString(7801))
					&& !keyValuePair.Key.Equals(StringResources.ReadString(7804))
					&& keyValuePair.Value.Count > EmbeddedDataReader.ReadInt32(71836))
				{
					// Reports what remains after skipping an embedded count from the front. With n
					// elements and a skip count s, n − s exceptions are created, one tied to each
					// extra element, and none when s ≥ n.
					foreach (SyntaxAnalyserCodeElement element in keyValuePair.Value.Skip(EmbeddedDataReader.ReadInt32(71840)))
					{
						// The exception is built and recorded, never thrown, so decoding continues
						// and the remaining names are still processed.
						SyntaxException exception = new SyntaxException(StringResources.ReadString(8216), null);
						DefaultHolder94.Apply(exception, ParameterValueWrapper.Wrap(element));
						// One record per extra element, made against the object obtained for this
						// analyzer instance.
						Reef2.Add(InstanceHolder1042.Get(this), exception);
					}
				}

                // This chain is separate from the check above, so it runs for every name, the
                // three exempt ones included.
                if (keyValuePair.Key.Equals(StringResources.ReadString(4852)))
                {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71844) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(4855)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71848) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(2876)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2876), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71852) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(9003)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(9003), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71856) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(2879)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2879), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71860) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(2873)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2873), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71864) != 0);
				}
				else if (keyValuePair.Key.Equals(StringResources.ReadString(3165)))
				{
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(3165), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71868) != 0);
				}
			}
		}

		/// <summary>
		/// Recognizes two names, the first read as int and the second as double; the tool-indexing
		/// decoder above reads the first name as a double. The two tests are separate ifs, so each
		/// name is compared against both strings.
		/// </summary>
		private void DecodeG924TakenPart(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) {
			Obnotec.TISIS.ISOAnalyzer.Cycles.G924_TakenPart function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G924_TakenPart)_Function;

			//Pour chaque noeuds
			foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements) {
				if (keyValuePair.Key.Equals(StringResources.ReadString(8338))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(8338), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71928) != 0);
				}
				if (keyValuePair.Key.Equals(StringResources.ReadString(3165))) {
					ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(3165), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
					BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71932) != 0);
				}
			}
		}

        /// <summary>
        /// Recognizes three names: the first two are read as int and the last as double, with the
        /// same store-then-flag order as the decoders above.
        /// </summary>
        private void DecodeG945EvoDECO_CleaningBackSpindleManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            Obnotec.TISIS.ISOAnalyzer.Cycles.G945_EvoDECO_CleaningBackSpindleManagement function = (Obnotec.TISIS.ISOAnalyzer.Cycles.G945_EvoDECO_CleaningBackSpindleManagement)_Function;

            //Pour chaque noeuds
            foreach (KeyValuePair<String, List<SyntaxAnalyserCodeElement>> keyValuePair in _SyntaxCodeElements)
            {
                if (keyValuePair.Key.Equals(StringResources.ReadString(4852)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71936) != 0);
                }
                else if (keyValuePair.Key.Equals(StringResources.ReadString(4855)))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(4855), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71940) != 0);
                }
                else if (keyValuePair.Key.Equals(StringResources.ReadString(2876)))
                {
                    // The only double conversion here; the axes decoder reads this same name as an
                    // int.
                    ParameterSetter.SetParameter(DateRange.AsCycle(function), StringResources.ReadString(2876), this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.ReadInt32(71944) != 0);
                }
            }
        }

		#endregion
    }
}
