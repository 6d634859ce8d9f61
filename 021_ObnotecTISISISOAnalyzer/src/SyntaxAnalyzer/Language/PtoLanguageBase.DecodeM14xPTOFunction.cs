/*
 * Decodes the code elements of an M14x PTO function into a locking function. It marks the PTO
 * function address and the first two parameter addresses as fragment ends, and stores each
 * parameter as its address followed by its trimmed value. Problems are added to SyntaxErrors;
 * nothing is thrown.
 */
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Locking;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    #region Public class(es)

	public partial class PtoLanguageBase : ISOLanguageBase
	{
        #region Public method(s)

        public override void DecodeM14xPTOFunction(
			IInterpretableFunction _Function,
			List<SyntaxAnalyserCodeElement> _CodeElements,
            ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException when _Function is not a LockingFunctionBase.
            LockingFunctionBase locking_Function = (LockingFunctionBase)_Function;

            foreach (var element in _CodeElements)
			{
				string address = element.ExpressionElement.RawValue.Trim();

				if (address == PtoFunctionAddress)
				{
					element.SetFragmentEnd(true);
				}
				else
				{
					bool isParameterAddress = address == PtoParameterAddress1
						|| address == PtoParameterAddress2
						|| address == PtoParameterAddress3
						|| address == PtoParameterAddress4
						|| address == PtoParameterAddress5
						|| address == PtoParameterAddress6;

					// Slots fill in order. The first parameter address goes to FirstParameter and
					// the next to SecondParameter. Any already set slot is kept, so further
					// parameter addresses fall through to the prefix check.
					if (string.IsNullOrEmpty(locking_Function.FirstParameter) && isParameterAddress)
					{
						locking_Function.FirstParameter = address + element.ExpressionElement.Value.Trim();
						element.SetFragmentEnd(true);
						continue;
					}
					if (string.IsNullOrEmpty(locking_Function.SecondParameter) && isParameterAddress)
					{
						locking_Function.SecondParameter = address + element.ExpressionElement.Value.Trim();
						element.SetFragmentEnd(true);
						continue;
					}
					if (address.StartsWith(InvalidAddressPrefix))
					{
						SyntaxException sytaxError = SyntaxException.CreateInstance(Resources.SyntaxError_InvalidCloseCode, null);
						sytaxError.AddComponent(element.ExpressionElement);
						SyntaxErrors.Add(sytaxError);
					}
				}
			}
			// This error is attached to the operation code rather than an element because it
			// concerns the function as a whole.
			if (string.IsNullOrEmpty(locking_Function.FirstParameter) || string.IsNullOrEmpty(locking_Function.SecondParameter))
			{
				SyntaxException sytaxError = SyntaxException.CreateInstance(Resources.SyntaxError_F800Expected, null);
				sytaxError.AddComponent(locking_Function.OperationCode);
				SyntaxErrors.Add(sytaxError);
			}
		}

		#endregion
	}

	#endregion
}
