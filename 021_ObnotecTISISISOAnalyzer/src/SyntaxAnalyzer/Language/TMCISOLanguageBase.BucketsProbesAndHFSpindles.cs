using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
	{
		#region Private Methods

		/// <summary>
		/// Processes G943 PP_ManagementBucketsSelector.
		/// </summary>
		/// <param name="function">Function that is executed.</param>
		/// <param name="subroutineOperations">Lists subroutines with their operations interpreted. Cannot be null.</param>
		/// <param name="context">Stores the context data of the program under analysis.</param>
		private void ApplyBucketsSelectorFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> subroutineOperations, ProgramContext context)
		{
			// Direct cast: the caller must pass a G943_PP_ManagementBucketsSelector, otherwise
			// this throws InvalidCastException before any parameter is read.
			G943_PP_ManagementBucketsSelector realFunction = (G943_PP_ManagementBucketsSelector)function;

			// Keys not listed below are left untouched and not marked, so other handlers can still
			// interpret them.
			foreach (var item in subroutineOperations)
			{
				if (item.Key.Equals("SP1004_PQPTOUCH"))
				{
					// Only the first operation of the list is read and marked; First() throws if
					// the list for a matching key is empty, and any later operations stay
					// uninterpreted.
					realFunction.SetVariableValue("SP1004_PQPTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					// Marked only after SetVariableValue returns, so if reading the parameter
					// fails the operation stays uninterpreted.
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals("SP1005_PQSTOUCH"))
				{
					realFunction.SetVariableValue("SP1005_PQSTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
			}
		}

		/// <summary>
		/// Processes G947 PP_ManagementProbes.
		/// </summary>
		/// <param name="function">Function that is executed.</param>
		/// <param name="subroutineOperations">Lists subroutines with their operations interpreted. Cannot be null.</param>
		/// <param name="context">Stores the context data of the program under analysis.</param>
		private void ApplyProbesManagementFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> subroutineOperations, ProgramContext context)
		{
			// Same contract as the bucket selector: the function must be a
			// G947_PP_ManagementProbes instance.
			G947_PP_ManagementProbes realFunction = (G947_PP_ManagementProbes)function;

			foreach (var item in subroutineOperations)
			{
				if (item.Key.Equals("SP1004_PQPTOUCH"))
				{
					realFunction.SetVariableValue("SP1004_PQPTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals("SP1005_PQSTOUCH"))
				{
					realFunction.SetVariableValue("SP1005_PQSTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals(PPM_PPR_ALIGNPROBE))
				{
					realFunction.SetVariableValue(PPM_PPR_ALIGNPROBE, this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
			}

		}

		/// <summary>
		/// Processes G948 PP_ManagementHFSpindles.
		/// </summary>
		/// <param name="function">Function that is executed.</param>
		/// <param name="subroutineOperations">Lists subroutines with their operations interpreted. Cannot be null.</param>
		/// <param name="context">Stores the context data of the program under analysis.</param>
		private void ApplyHFSpindlesFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> subroutineOperations, ProgramContext context)
		{
			// The function must be a G948_PP_ManagementHFSpindles instance; a wrong type throws
			// here.
			G948_PP_ManagementHFSpindles realFunction = (G948_PP_ManagementHFSpindles)function;

			foreach (var item in subroutineOperations)
			{
				if (item.Key.Equals("SP1004_PQPTOUCH"))
				{
					realFunction.SetVariableValue("SP1004_PQPTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals("SP1005_PQSTOUCH"))
				{
					realFunction.SetVariableValue("SP1005_PQSTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals("SP1008_PQPPROBE"))
				{
					realFunction.SetVariableValue("SP1008_PQPPROBE", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
				else if (item.Key.Equals("SP1012_PQSTOUCH"))
				{
					realFunction.SetVariableValue("SP1012_PQSTOUCH", this.GetFunctionParameter<int>(item.Key, item.Value.First().Id));
					item.Value.First().IsInterpreted = true;
				}
			}
		}
		
		#endregion
	}
}
