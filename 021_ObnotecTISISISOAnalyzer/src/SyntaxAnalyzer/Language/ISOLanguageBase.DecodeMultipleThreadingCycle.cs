/*
 * Fills a MultipleThreadingCycle function from syntax elements grouped by address key. Each key's
 * elements first go through DecodeCode. For XC, XA and ZB, the first element's text is then stored
 * as a typed parameter, and that element is marked decoded. After the loop, any of these three
 * still null or empty gets its default from FunctionParameterReference.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class ISOLanguageBase : ILanguage
    {
        #region Implementation of the ILanguage

        public virtual void DecodeMultipleThreadingCycle(IInterpretableFunction _Function, IDictionary<String, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // The cast throws InvalidCastException if any other function type is passed.
            var function = (MultipleThreadingCycle)_Function;

            foreach (var info in _SyntaxCodeElements)
            {
                // DecodeCode runs for every key, including XC, XA and ZB, before the switch
                // handles them.
                DecodeCode(function, info, _ProgramContext);

                switch (info.Key)
                {
                    case Iso469FunctionImpl.XC:
                        // First throws on an empty list; only the first element is read, so extra
                        // elements under this key stay undecoded.
                        function.XC = GetFunctionParameter<int>(info.Key,
                            Convert.ToString(info.Value.First()));
                        info.Value.First().IsDecoded = true;
                        break;
                    case Iso469FunctionImpl.XA:
                        function.XA = GetFunctionParameter<int>(info.Key,
                            Convert.ToString(info.Value.First()));
                        info.Value.First().IsDecoded = true;
                        break;
                    case Iso469FunctionImpl.ZB:
                        function.ZB = GetFunctionParameter<double>(info.Key,
                            Convert.ToString(info.Value.First()));
                        info.Value.First().IsDecoded = true;
                        break;
                }
            }

            // Defaults are applied only after the loop, so they never overwrite a value read from
            // the elements.
            if (String.IsNullOrEmpty(function.XC))
            {
                function.XC = FunctionParameterReference.GetDefaultValue<int>(Iso469FunctionImpl.XC);
            }

            if (String.IsNullOrEmpty(function.XA))
            {
                function.XA = FunctionParameterReference.GetDefaultValue<int>(Iso469FunctionImpl.XA);
            }

            if (String.IsNullOrEmpty(function.ZB))
            {
                function.ZB = FunctionParameterReference.GetDefaultValue<double>(Iso469FunctionImpl.ZB);
            }
        }
        #endregion
    }
}
