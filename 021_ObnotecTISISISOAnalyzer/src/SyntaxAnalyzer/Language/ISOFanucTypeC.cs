/*
 * Supplies language-specific tables to the ISOLanguageBase base class by overriding its hooks.
 * InitProgramVariables builds one variable family per outer index. Each family holds six ranged
 * blocks of initial values and one extra single value, and every value is also registered through
 * TokenHolder2. Three further overrides build per-channel maps from string codes to
 * IInterpretableFunction objects, for G auxiliary, M auxiliary and G main functions. A last
 * override maps function types to the decoder delegates used for them.
 */
using System;
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language {
	public abstract partial class ISOFanucTypeC : ISOLanguageBase {
		/// <summary>
		/// Holds no state of its own and passes the channel count and feature set straight to the
		/// base constructor.
		/// </summary>
		protected ISOFanucTypeC(int _NbChannel, FeaturesManagementBase _Features) : 
				base(_NbChannel, _Features) {
		}

		public override void InitProgramVariables(VariableSettings _Variables, 
				EnumUnit _Unit) {
			// The outer index i runs from a stored start value up to the base class limit
			// ValueNumberMaxVar(), inclusive. Each pass fills a fresh dictionary and hands it to
			// SetVariableFamily, so each i gets its own family.
			for (int i = EmbeddedDataReader.ReadInt32(19080); i <= base.ValueNumberMaxVar(); i += EmbeddedDataReader.ReadInt32(19272)) {
				Dictionary<int, VariableValue> dictionary = new Dictionary<int, VariableValue>();
				VariableValue variableValue;
				// Each of the six inner loops follows the same pattern with its own stored start,
				// end, step, multiplier and default value. The entry is built with the local index
				// j and the combined number i*multiplier+j. The same object is registered under a
				// combined key that uses a separately read multiplier, then stored in the family
				// under j.
				for (int j = EmbeddedDataReader.ReadInt32(19084); j <= EmbeddedDataReader.ReadInt32(19108); j += EmbeddedDataReader.ReadInt32(19104)) {
					VariableValue variableValue2 = CreateVariableValueForInit(j, i * EmbeddedDataReader.ReadInt32(19088) + j, EmbeddedDataReader.ReadDouble(19092));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19100) + j, variableValue2);
					// Dictionary.Add throws ArgumentException on a repeated key. If two of the six
					// ranges overlap, or the extra single key falls inside one of them,
					// initialisation fails for that family.
					dictionary.Add(j, variableValue2);
				}
				for (int k = EmbeddedDataReader.ReadInt32(19112); k <= EmbeddedDataReader.ReadInt32(19136); k += EmbeddedDataReader.ReadInt32(19132)) {
					VariableValue variableValue3 = CreateVariableValueForInit(k, i * EmbeddedDataReader.ReadInt32(19116) + k, EmbeddedDataReader.ReadDouble(19120));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19128) + k, variableValue3);
					dictionary.Add(k, variableValue3);
				}
				for (int l = EmbeddedDataReader.ReadInt32(19140); l <= EmbeddedDataReader.ReadInt32(19164); l += EmbeddedDataReader.ReadInt32(19160)) {
					VariableValue variableValue4 = CreateVariableValueForInit(l, i * EmbeddedDataReader.ReadInt32(19144) + l, EmbeddedDataReader.ReadDouble(19148));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19156) + l, variableValue4);
					dictionary.Add(l, variableValue4);
				}
				for (int m = EmbeddedDataReader.ReadInt32(19168); m <= EmbeddedDataReader.ReadInt32(19192); m += EmbeddedDataReader.ReadInt32(19188)) {
					VariableValue variableValue5 = CreateVariableValueForInit(m, i * EmbeddedDataReader.ReadInt32(19172) + m, EmbeddedDataReader.ReadDouble(19176));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19184) + m, variableValue5);
					dictionary.Add(m, variableValue5);
				}
				for (int n = EmbeddedDataReader.ReadInt32(19196); n <= EmbeddedDataReader.ReadInt32(19220); n += EmbeddedDataReader.ReadInt32(19216)) {
					VariableValue variableValue6 = CreateVariableValueForInit(n, i * EmbeddedDataReader.ReadInt32(19200) + n, EmbeddedDataReader.ReadDouble(19204));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19212) + n, variableValue6);
					dictionary.Add(n, variableValue6);
				}
				for (int o = EmbeddedDataReader.ReadInt32(19224); o <= EmbeddedDataReader.ReadInt32(19248); o += EmbeddedDataReader.ReadInt32(19244)) {
					VariableValue variableValue7 = CreateVariableValueForInit(o, i * EmbeddedDataReader.ReadInt32(19228) + o, EmbeddedDataReader.ReadDouble(19232));
					TokenHolder2.AddInstruction(SingletonHolder95.GetVariableSettings(_Variables), i * EmbeddedDataReader.ReadInt32(19240) + o, variableValue7);
					dictionary.Add(o, variableValue7);
				}
				// This single entry, unlike those in the loops, does not depend on i. Every family
				// gets one built from the same stored arguments, and it is added under its own
				// stored key rather than through TokenHolder2.
				variableValue = CreateVariableValueForInit(EmbeddedDataReader.ReadInt32(19252), EmbeddedDataReader.ReadInt32(19256), EmbeddedDataReader.ReadDouble(19260));
				dictionary.Add(EmbeddedDataReader.ReadInt32(19268), variableValue);
				SelfHolder019.SetVariableFamily(VariableSettingsAccessor.GetChannelVariable(_Variables), i, dictionary);
			}
		}

		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> 
				GetLanguageSpecificGAuxFunctions(int _NbChannel) {
			Dictionary<int, IDictionary<string, IInterpretableFunction>> 
					dictionary = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();
			// The two pause codes are bound to two distinct PauseFunctionIsoC instances. Both are
			// still dispatched through the single PauseFunctionIsoC decoder entry registered in
			// GetLanguageSpecificFunctionDecoders.
			Dictionary<string, IInterpretableFunction> dictionary2 =
					new Dictionary<string, IInterpretableFunction> {
				{
					StringResources.ReadString(8341),
					new PauseFunctionIsoC()
				},
				{
					StringResources.ReadString(8344),
					new PauseFunctionIsoC()
				},
				{
					StringResources.ReadString(8363),
					new SequenceNumberReset()
				},
				{
					StringResources.ReadString(8377),
					new AxisReferenceReturn()
				},
				{
					StringResources.ReadString(8382),
					new FirstAxisReferenceReturn()
				},
				{
					StringResources.ReadString(8387),
					new MilestoneMeasurement()
				},
				{
					StringResources.ReadString(8428),
					new EndFaceThreadCutting()
				},
				{
					StringResources.ReadString(8437),
					new SoftwareSubroutine()
				}
			};
			// Each pass copies the previous map before storing it, so every channel owns a
			// separate dictionary. Adding or removing a code for one channel does not change
			// another channel's map. The copy is shallow, so all channels still share the same
			// function instances. If _NbChannel is below the start value, the result is empty.
			for (int i = EmbeddedDataReader.ReadInt32(19276); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(19280)) {
				dictionary2 = new Dictionary<string, IInterpretableFunction>(dictionary2);
				dictionary.Add(i, dictionary2);
			}
			return dictionary;
		}

		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> 
				GetLanguageSpecificMAuxFunctions(int _NbChannel, 
				FeaturesManagementBase _Features) {
			Dictionary<int, IDictionary<string, IInterpretableFunction>> 
					dictionary = new Dictionary<int, IDictionary<string, IInterpretableFunction>>();
			// All seven M codes use MacroSubroutineControl, each through its own instance. Any
			// difference in behaviour between the codes must therefore come from how the code
			// string is used, not from the type.
			Dictionary<string, IInterpretableFunction> dictionary2 = 
					new Dictionary<string, IInterpretableFunction> {
				{
					StringResources.ReadString(8810),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(8831),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(8856),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(8910),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(8937),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(8964),
					new MacroSubroutineControl()
				},
				{
					StringResources.ReadString(9006),
					new MacroSubroutineControl()
				}
			};
			// Unlike the G tables, each channel's map here is copied straight from the template
			// dictionary2. Where a channel already has a map, the template entries are written
			// into it key by key, replacing any function stored under the same code.
			for (int i = EmbeddedDataReader.ReadInt32(19284); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(19288)) {
				if (!dictionary.ContainsKey(i)) {
					dictionary.Add(i, new Dictionary<string, IInterpretableFunction>(dictionary2));
					continue;
				}
				foreach (KeyValuePair<string, IInterpretableFunction> item in dictionary2) {
					dictionary[i][item.Key] = item.Value;
				}
			}
			return dictionary;
		}

		protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> 
				GetLanguageSpecificGMainFunctions(int _NbChannel) {
			Dictionary<int, Dictionary<string, IInterpretableFunction>> dictionary = 
					new Dictionary<int, Dictionary<string, IInterpretableFunction>>();
			// Entries mix static Create() factories with direct construction. All of them land in
			// one template that is shallow-copied per channel below, so each factory is called
			// once, not once per channel.
			Dictionary<string, IInterpretableFunction> dictionary2 = 
					new Dictionary<string, IInterpretableFunction> {
				{
					StringResources.ReadString(8442),
					TraceWriter.Create()
				},
				{
					StringResources.ReadString(8445),
					TraceWriter.Create()
				},
				{
					StringResources.ReadString(8506),
					InstanceHolder1232.Create()
				},
				{
					StringResources.ReadString(8525),
					LoopHolder.Create()
				},
				{
					StringResources.ReadString(9835),
					new TurningCycleMove()
				},
				{
					StringResources.ReadString(9840),
					Sentinel79.Create()
				},
				{
					StringResources.ReadString(9845),
					SelfHolder0302.Create()
				},
				{
					StringResources.ReadString(9777),
					InstanceHolder0995.Create()
				},
				{
					StringResources.ReadString(9787),
					InstanceHolder544.Create()
				},
				{
					StringResources.ReadString(9850),
					SelfHolder035.Create()
				},
				{
					StringResources.ReadString(9855),
					Usher.Create()
				},
				{
					StringResources.ReadString(9792),
					new ChannelResultFunction()
				},
				{
					StringResources.ReadString(9797),
					SingletonHolder1082.Create()
				},
				{
					StringResources.ReadString(9802),
					SelfHolder1062.Create()
				},
				{
					StringResources.ReadString(9811),
					InstanceHolder1228.Create()
				},
				{
					StringResources.ReadString(9816),
					InstanceHolder0743.Create()
				},
				{
					StringResources.ReadString(9821),
					TokenHolder49.Create()
				},
				{
					StringResources.ReadString(9830),
					ValidatorHolder.Create()
				},
				{
					StringResources.ReadString(8593),
					InstanceHolder0133.Create()
				},
				{
					StringResources.ReadString(9860),
					SelfHolder0762.Create()
				}
			};
			// This uses the same chained-copy scheme as the G auxiliary table. The value type here
			// is the concrete Dictionary rather than IDictionary, because the override's return
			// type requires it.
			for (int i = EmbeddedDataReader.ReadInt32(19292); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(19296)) {
				dictionary2 = new Dictionary<string, IInterpretableFunction>(dictionary2);
				dictionary.Add(i, dictionary2);
			}
			return dictionary;
		}

		/// <summary>
		/// The keys are function implementation types rather than code strings. One decoder entry
		/// therefore serves every code bound to an instance of that type, such as both pause codes.
		/// Only these three types get a language-specific decoder from this class.
		/// </summary>
		protected override Dictionary<Type, FunctionDecoder> 
				GetLanguageSpecificFunctionDecoders() {
			Dictionary<Type, FunctionDecoder> dictionary = new Dictionary<Type, FunctionDecoder>();
			dictionary.Add(typeof(OscillationChipsBreaker), 
					DecodeOscillationChipsBeakerFunction);
			dictionary.Add(typeof(PartIdentificationGraving), 
					DecodePartIdentificationGravingFunction);
			dictionary.Add(typeof(PauseFunctionIsoC), 
					DecodeG4Function);
			return dictionary;
		}
	}
}
