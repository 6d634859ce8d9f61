/*
 * Copies the address values of one parsed command block onto a G949_PP_ManagementUserSocket cycle
 * object and flags each element it reads as visited. ApplySocketParameters casts the incoming
 * command to that cycle type, then walks the block, which is keyed by address code. For each key
 * it recognises, it converts the first element's value with GetFunctionParameter and stores it in
 * the property of the same name. Every recognised address is converted to int except P22, which is
 * converted to double. Keys that match no branch are neither assigned nor marked, and
 * aProgramContext is never read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
    {
        /// <summary>
        /// Preconditions: aCommand must really be a G949_PP_ManagementUserSocket, and every
        /// recognised key must map to a non-empty list. Otherwise the cast throws
        /// InvalidCastException, or First() throws InvalidOperationException. Properties whose
        /// address is absent from the block keep whatever value the cycle already held.
        /// </summary>
        private void ApplySocketParameters(Functions.IInterpretableFunction aCommand,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> aIndexedCommandBlock,
            ProgramContext aProgramContext)
        {
            // The direct cast throws at once when the command is of another type, instead of
            // yielding null the way an 'as' cast would.
            G949_PP_ManagementUserSocket cycle = (G949_PP_ManagementUserSocket)aCommand;
            // Each recognised key assigns a different property exactly once, so the resulting
            // property values do not depend on the dictionary's enumeration order.
            foreach (var item in aIndexedCommandBlock)
            {
                // Empty and null keys are caught first and skipped. This keeps the item.Key.Equals
                // calls below from running on a null key, which would throw
                // NullReferenceException.
                if (string.IsNullOrEmpty(item.Key))
                {
                }
                else if (item.Key.Equals(cnstrAnalyserCode.PA))
                {
                    // Only the first element under a key is read. If the block held two PA
                    // elements, the second would be ignored and would keep its Visited flag
                    // unchanged.
                    cycle.PA = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    // The flag is set only after the conversion returns. If GetFunctionParameter
                    // throws for this value, the element is left unmarked.
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.PB))
                {
                    cycle.PB = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.PC))
                {
                    cycle.PC = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P1))
                {
                    // From here the branches follow the same pattern: an exact, case-sensitive
                    // string match on the key, an int conversion, and then the visited flag.
                    cycle.P1 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P2))
                {
                    cycle.P2 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P3))
                {
                    cycle.P3 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P4))
                {
                    cycle.P4 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P5))
                {
                    cycle.P5 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P6))
                {
                    cycle.P6 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P7))
                {
                    cycle.P7 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P8))
                {
                    cycle.P8 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P11))
                {
                    // The matched addresses jump from P8 to P11, so keys such as P9 or P10 fall
                    // through every branch without being assigned or marked.
                    cycle.P11 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P12))
                {
                    cycle.P12 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P13))
                {
                    cycle.P13 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P15))
                {
                    // P14 has no branch, so the sequence continues at P15, and a P14 key is
                    // skipped.
                    cycle.P15 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P16))
                {
                    cycle.P16 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P18))
                {
                    // P17 also has no branch, so a P17 key is skipped.
                    cycle.P18 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P19))
                {
                    cycle.P19 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P22))
                {
                    // P22 is the only address converted as double rather than int, so its value
                    // goes through the double form of GetFunctionParameter.
                    cycle.P22 = this.GetFunctionParameter<double>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P24))
                {
                    // P23 has no branch either, so the sequence resumes at P24.
                    cycle.P24 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P25))
                {
                    cycle.P25 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P26))
                {
                    cycle.P26 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P27))
                {
                    cycle.P27 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P28))
                {
                    cycle.P28 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
                else if (item.Key.Equals(cnstrAnalyserCode.P36))
                {
                    // P36 is the last address this chain recognises. Any key after it in the block
                    // that is not listed above is left untouched, and its elements keep their
                    // Visited value.
                    cycle.P36 = this.GetFunctionParameter<int>(item.Key, 
                        item.Value.First().Value);
                    item.Value.First().Visited = true;
                }
            }
        }
    }
}
