/*
 * Two methods copy parsed syntax elements, grouped by parameter key, onto function objects.
 * EncodeCleaningBackSpindleFunction stores three recognised keys in the function's parameter set
 * and flags each used element as interpreted. DecodeG950Function fills a SetToolRotation from six
 * keys and records each element's position. It then gives every property that is still undefined a
 * fallback value. Both methods read only the first element of each matching key and ignore all
 * other keys.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
	public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
	{
		private void EncodeCleaningBackSpindleFunction(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			// A direct cast, so passing any other function type throws InvalidCastException.
			var function = (G945_PP_EvoDECO_CleaningBackSpindleManagement)_Function;

			// Each key sets a different parameter, so the order in which the dictionary is walked
			// does not change the result.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxCodeElement in _SyntaxCodeElements)
			{
				if ("PARAMETER4852" == SyntaxCodeElement.Key)
				{
					// First() throws on an empty list. Later elements under the same key are
					// neither read nor flagged.
					function.Parameters.SetParameter("PARAMETER4852", GetFunctionParameter<int>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().GetValue()));
					SyntaxCodeElement.Value.First().IsInterpreted = true;
				}
				else if ("PARAMETER4855" == SyntaxCodeElement.Key)
				{
					function.Parameters.SetParameter("PARAMETER4855", GetFunctionParameter<int>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().GetValue()));
					SyntaxCodeElement.Value.First().IsInterpreted = true;
				}
				else if ("PARAMETER2876" == SyntaxCodeElement.Key)
				{
					// Unlike the two integer keys above, this key is read as a double.
					function.Parameters.SetParameter("PARAMETER2876", GetFunctionParameter<double>(SyntaxCodeElement.Key, SyntaxCodeElement.Value.First().GetValue()));
					SyntaxCodeElement.Value.First().IsInterpreted = true;
				}
			}
		}

		/// <summary>
		/// Properties are set in the loop, and the default block afterwards fills only what remains
		/// undefined. Elements are not flagged as interpreted here.
		/// </summary>
		public override void DecodeG950Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			var function = _Function as SetToolRotation;

			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> SyntaxCodeElement in _SyntaxCodeElements)
			{
				if ("PARAMETER67" == SyntaxCodeElement.Key)
				{
					function.NumberOfSpindle = GetFunctionParameter<int>(SyntaxCodeElement.Value.First());
					// The source position is stored under the property's name. A key that appears
					// again would overwrite the stored position.
					function.posSyntaxElement["NumberOfSpindle"] = SyntaxCodeElement.Value.First().GetPosition();
				}
				else if ("PARAMETER70" == SyntaxCodeElement.Key)
				{
					function.ToolIDNumber = GetFunctionParameter<int>(SyntaxCodeElement.Value.First());
					function.posSyntaxElement["ToolIDNumber"] = SyntaxCodeElement.Value.First().GetPosition();
				}
				else if ("PARAMETER110" == SyntaxCodeElement.Key)
				{
					function.ToolRotationDirection = GetFunctionParameter<int>(SyntaxCodeElement.Value.First());
					function.posSyntaxElement["ToolRotationDirection"] = SyntaxCodeElement.Value.First().GetPosition();
				}
				else if ("PARAMETER77" == SyntaxCodeElement.Key)
				{
					function.ToolRotationSpeed = GetFunctionParameter<int>(SyntaxCodeElement.Value.First());
					function.posSyntaxElement["ToolRotationSpeed"] = SyntaxCodeElement.Value.First().GetPosition();
				}
				else if ("PARAMETER100" == SyntaxCodeElement.Key)
				{
					function.SpindleAngle = GetFunctionParameter<int>(SyntaxCodeElement.Value.First());
					function.posSyntaxElement["SpindleAngle"] = SyntaxCodeElement.Value.First().GetPosition();
				}
				else if ("PARAMETER22" == SyntaxCodeElement.Key)
				{
					// This is the only property here that is read as a double.
					function.ToolEngagementDuration = GetFunctionParameter<double>(SyntaxCodeElement.Value.First());
					function.posSyntaxElement["ToolEngagementDuration"] = SyntaxCodeElement.Value.First().GetPosition();
				}
			}
			// Set default values
			if (!MathUtility.IsValueDefined(function.NumberOfSpindle))
			{
				// For example, with no PARAMETER67 element, NumberOfSpindle ends as 12.
				function.NumberOfSpindle =                                                 12;
			}
			if (!MathUtility.IsValueDefined(function.ToolIDNumber))
			{
				// ToolIDNumber, ToolRotationSpeed, SpindleAngle and ToolEngagementDuration all
				// fall back to -999, while ToolRotationDirection falls back to 1.
				function.ToolIDNumber                                                 =	-999;
			}
			if (!MathUtility.IsValueDefined(function.ToolRotationDirection))
			{
				function.ToolRotationDirection                                             = 1;
			}
			if (!MathUtility.IsValueDefined(function.ToolRotationSpeed))
			{
				function.ToolRotationSpeed                                                 =	-999;
			}
			if (!MathUtility.IsValueDefined(function.SpindleAngle))
			{
				function.SpindleAngle                                                      =	-999;
			}
			if (!MathUtility.IsValueDefined(function.ToolEngagementDuration))
			{
				function.ToolEngagementDuration                                            =	-999;
			}
		}
	}
}
