/*
 * Decodes three parsed function blocks (initial cutting, positioned cutting and part feeding) into
 * their typed function objects for this dialect. Each method casts the incoming function to its
 * concrete type and stamps a function code read from embedded data. It then walks the keyed syntax
 * elements, parsing the first element of each recognised key into a typed parameter and setting
 * that element's interpreted flag. A second pass fills each parameter still unset with a default
 * built from the same key string, so the parsing loop must run before the defaults.
 */
#region HP directives
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;

using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Singletons;
#endregion

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
	#region HP directives
	public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
	{
		#region HP directives
		private void DecodeInitialCuttingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			#region Process
			// The cast throws InvalidCastException if the caller passes a function of another
			// type, so this decoder must only be dispatched for InitialCutting blocks.
			InitialCutting _OMOO_ = (InitialCutting)_Function;
			_OMOO_.FunctionCode = EmbeddedDataReader.ReadInt32(68172);
			// Each recognised key sets a different property, so dictionary order does not matter;
			// keys matching none of the four branches are skipped and their elements keep whatever
			// interpreted state they had.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
			{
				#region Decode
				if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(4852)))
				{
					// Only the first element under the key is parsed; an empty list makes First()
					// throw InvalidOperationException, and further elements under the same key are
					// neither parsed nor flagged.
					_OMOO_.StepSize1_30 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					// The interpreted flag comes from comparing an embedded integer with zero, so
					// any nonzero stored value yields true.
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68176) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(4855)))
				{
					_OMOO_.StepSize2_30 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68180) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(2876)))
				{
					_OMOO_.StepSize1_15 = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68184) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(9000)))
				{
					_OMOO_.StepSizeUserDefined = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68188) != 0;
				}
				#endregion
			}

			// Defaults are applied only after the loop, so a value the block supplied is never
			// overwritten; each default is keyed by the same resource string used for parsing,
			// keeping lookup and parse aligned.
			if (!_OMOO_.StepSize1_30.IsSet())
			{
				_OMOO_.StepSize1_30 = CreateDefaultValue<int>(StringResources.ReadString(4852));
			}
			if (!_OMOO_.StepSize2_30.IsSet())
			{
				_OMOO_.StepSize2_30 = CreateDefaultValue<int>(StringResources.ReadString(4855));
			}
			if (!_OMOO_.StepSize1_15.IsSet())
			{
				_OMOO_.StepSize1_15 = CreateDefaultValue<int>(StringResources.ReadString(2876));
			}
			if (!_OMOO_.StepSizeUserDefined.IsSet())
			{
				_OMOO_.StepSizeUserDefined = CreateDefaultValue<int>(StringResources.ReadString(9000));
			}

			#endregion
		}
		/// <summary>
		/// Reads the same key resource as StepSize1_30 in the initial-cutting decoder, but parses
		/// it as a double instead of an int.
		/// </summary>
		protected void DecodeG911Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			#region Process
			PositionCutting _OMOO_ = (PositionCutting)_Function;
			_OMOO_.FunctionCode = EmbeddedDataReader.ReadInt32(68192);
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
			{
				#region Decode
				if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(4852)))
				{
					_OMOO_.PositionOfCuttingExit = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68196) != 0;
				}
				#endregion
			}

			// Runs after the loop so the default only replaces a position the block did not
			// supply.
			if (!_OMOO_.PositionOfCuttingExit.IsSet())
			{
				_OMOO_.PositionOfCuttingExit = CreateDefaultValue<double>(StringResources.ReadString(4852));
			}

			#endregion
		}
		/// <summary>
		/// Mixes parameter types: three keys parse as double while the third key parses as int, and
		/// each default below must use the matching type argument.
		/// </summary>
		private void DecodePartFeedingFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			#region Process
			PartFeeding _OMOO_ = (PartFeeding)_Function;
			_OMOO_.FunctionCode = EmbeddedDataReader.ReadInt32(68200);
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElement in _SyntaxCodeElements)
			{
				#region Decode
				if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(4852)))
				{
					_OMOO_.PartFeeding_A = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68204) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(4855)))
				{
					_OMOO_.PartFeeding_B = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68208) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(2876)))
				{
					// Parsed as int, unlike the neighbouring feeding values, so a fractional input
					// here goes through the integer conversion of GetFunctionParameter.
					_OMOO_.BottomCutting_S1_B = GetFunctionParameter<int>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68212) != 0;
				}
				else if (String.Equals(_SyntaxCodeElement.Key, StringResources.ReadString(3165)))
				{
					_OMOO_.BottomCutting_S1_T = GetFunctionParameter<double>(_SyntaxCodeElement.Key, _SyntaxCodeElement.Value.First().Value);
					_SyntaxCodeElement.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(68216) != 0;
				}
				#endregion
			}

			// Each unset parameter gets a default from the key it would have been parsed from, so
			// all four properties are set when the method returns.
			if (!_OMOO_.PartFeeding_A.IsSet())
			{
				_OMOO_.PartFeeding_A = CreateDefaultValue<double>(StringResources.ReadString(4852));
			}
			if (!_OMOO_.PartFeeding_B.IsSet())
			{
				_OMOO_.PartFeeding_B = CreateDefaultValue<double>(StringResources.ReadString(4855));
			}
			if (!_OMOO_.BottomCutting_S1_B.IsSet())
			{
				_OMOO_.BottomCutting_S1_B = CreateDefaultValue<int>(StringResources.ReadString(2876));
			}
			if (!_OMOO_.BottomCutting_S1_T.IsSet())
			{
				_OMOO_.BottomCutting_S1_T = CreateDefaultValue<double>(StringResources.ReadString(3165));
			}

			#endregion
		}

		#endregion
	}
	#endregion
}
