/*
 * Copies the parsed letter parameters of a function call onto a typed function object, with one
 * method per function type. Each method casts the incoming function and walks the map from letter
 * to elements. For each recognized letter it stores an integer from GetFunctionParameter, given
 * the letter and the first element's regenerated code, along with that element's DefaultValue.
 * Letters that match no branch have no effect.
 */
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13HP_ISO_A
{
	public partial class SwissDT13HP_ISO_A : ISOFanucTypeA
	{

		/// <summary>
		/// Probes control
		/// </summary>
		private void ApplyProbeManagementParameters(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext programContext)
		{
			// This is a direct cast, so any other function type throws InvalidCastException here.
			G947_PP_ManagementProbes m = (G947_PP_ManagementProbes)interpretableFunction;

			// Dictionary keys are unique, so each property is set at most once and the iteration
			// order does not change the result. String Equals is case-sensitive, so a lowercase
			// "x" matches nothing.
			foreach (var parameter in parameters)
			{
				if (parameter.Key.Equals("X"))
				{
					// Only the first element of each letter's list is read and any extra elements
					// are ignored. An empty list makes First() throw InvalidOperationException.
					m.LeftRightPalping = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					// The default comes from the same first element, so a value and its default
					// always share one source element.
					m.LeftRightPalping_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("Z"))
				{
					m.FrontRearPalping = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.FrontRearPalping_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("C"))
				{
					m.ICGLinePalping = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.ICGLinePalping_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("R"))
				{
					m.Degrees = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.Degrees_DefaultValue = parameter.Value.First().DefaultValue;
				}
			}
		}

		/// <summary>
		/// Spindle control
		/// </summary>
		private void ApplyHFSpindleManagementParameters(IInterpretableFunction interpretableFunction, IDictionary<string, List<SyntaxAnalyserCodeElement>> parameters, ProgramContext programContext)
		{
			// The cast follows the same rule as in the probe method: a function of any other type
			// throws here.
			G948_PP_ManagementHFSpindles m = (G948_PP_ManagementHFSpindles)interpretableFunction;

			foreach (var parameter in parameters)
			{
				if (parameter.Key.Equals("A"))
				{
					// Six letters are handled: A, B, O, X, Y and Z. X and Z fill different
					// properties here than in the probe method.
					m.FreeRotation = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.FreeRotation_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("B"))
				{
					m.Angle = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.Angle_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("O"))
				{
					m.O9092_G0 = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.O9092_G0_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("X"))
				{
					m.CSref_X = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.CSref_X_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("Y"))
				{
					// The letter Y is stored in CSref_CPolar, so the letter and the property name
					// do not correspond directly.
					m.CSref_CPolar = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.CSref_CPolar_DefaultValue = parameter.Value.First().DefaultValue;
				}
				else if (parameter.Key.Equals("Z"))
				{
					m.CSref_Z = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().GenerateCode());
					m.CSref_Z_DefaultValue = parameter.Value.First().DefaultValue;
				}
			}
		}

	}
}
