/*
 * Copies recognised address codes from a parsed block into a management-axis cycle object as named
 * parameters. The method walks every entry of the code dictionary and compares each key against a
 * fixed set of resource strings. For a match, it reads the first code in that entry as an int or a
 * double, registers it on the cycle under the same name, and marks that code as consumed. Entries
 * whose key matches none of the strings are left untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Utilities;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO:ISOFanucTypeA
    {
        /// <summary>
        /// Fills the parameters of the cycle passed as function from codes, with each dictionary
        /// key naming one address. The function argument must really be a G907_PP_ManagementAxis.
        /// Each matched key also needs a non-empty list whose first element is a
        /// SyntaxAnalyserAddressCode. The only side effects are the Register calls on the cycle and
        /// the isConsumed flags set on the address codes.
        /// </summary>
        private void
            ReadManagementAxisParameters
            (
                Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction
                    function,
                System.Collections.Generic.IDictionary
                <string, System.Collections.Generic.List
                 <Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer
                  .Data.
                  SyntaxAnalyserCodeElement>>
                    codes,
                Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext
                    context)
        {
            // This is a direct cast, so any other IInterpretableFunction throws
            // InvalidCastException before a single code is read.
            Obnotec.TISIS.ISOAnalyzer.Cycles.G907_PP_ManagementAxis managementAxis =
                (
                    Obnotec.TISIS.ISOAnalyzer.Cycles.G907_PP_ManagementAxis)
                function;
                // Entries come back in whatever order the dictionary enumerates them. Each key is
                // unique, so each branch below runs at most once per call.
                System.Collections.Generic.IEnumerator<System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>>> enumerator =
                    codes.GetEnumerator();
            // The finally block disposes the enumerator even when a cast, First() or
            // GetFunctionParameter throws partway through. Parameters registered before the throw
            // stay registered.
            try
            {
                while (enumerator.MoveNext()
                )
                {
                    // The key is the address name, and the value holds the parsed codes that carry
                    // that address in the block.
                    System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserCodeElement>> pair =
                        enumerator.Current;
                    // string.Equals(string) is an ordinal, case-sensitive comparison. A key must
                    // therefore match the resource text exactly. The chain is else-if, so if two
                    // resources ever returned the same text, only the earlier branch would run.
                    if (pair.Key.Equals(StringResources.GetMessage(2879)))
                    {
                        // GetFunctionParameter<int> gets the key and the CodeType of the first
                        // address code, and its result is registered under the resource text.
                        // First() throws InvalidOperationException on an empty list. Any later
                        // codes in the same list are ignored and keep their consumed state.
                        // isConsumed is set only after Register returns, so if the conversion
                        // throws, the code stays unconsumed.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(2879), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(2873)))
                    {
                        // Same pattern as the branch above: the first code is read as int,
                        // registered, and then marked consumed.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(2873), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(3165)))
                    {
                        // Same int pattern. The key and the registered name come from the same
                        // resource, so the name stored on the cycle equals the matched key.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(3165), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(4852)))
                    {
                        // Another int parameter, handled the same way: read the first code,
                        // register it, then mark that code consumed.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(4852), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(4855)))
                    {
                        // Same int read and register. Only the first element of pair.Value gets
                        // its isConsumed flag set.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(4855), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(2876)))
                    {
                        // Same int pattern, with the consumed flag set after registration.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(2876), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(8338)))
                    {
                        // Same int pattern, read from the first address code's CodeType.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(8338), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(9074)))
                    {
                        // Unlike most branches, this parameter is read through
                        // GetFunctionParameter<double>, so Register receives a double. Example:
                        // with two codes under this key, only the first is converted and marked
                        // consumed, and the second stays as it was.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(9074), 
                        this.GetFunctionParameter<double>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(9077)))
                    {
                        // Back to an int read for this key, with the same register-then-consume
                        // order.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(9077), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(9080)))
                    {
                        // Also read as a double, like the other double branch above.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(9080), 
                        this.GetFunctionParameter<double>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                    else if (pair.Key.Equals(StringResources.GetMessage(9083)))
                    {
                        // The last branch in the chain is an int parameter. A key that reaches
                        // past this point matches nothing and falls through silently.
                        managementAxis.Register
                        (
                        StringResources.GetMessage(9083), 
                        this.GetFunctionParameter<int>
                        (pair.Key,
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.SyntaxAnalyserAddressCode)pair.Value.First()).CodeType)
                        );
                        ((Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data.
                         SyntaxAnalyserAddressCode)pair.Value.First()).isConsumed =
                        true;
                    }
                }
            }
            finally
            {
                // The enumerator is released whether the loop finished normally or stopped on an
                // exception.
                if (enumerator != null)
                {
                    enumerator.Dispose();
                }
            }
        }
    }
}
