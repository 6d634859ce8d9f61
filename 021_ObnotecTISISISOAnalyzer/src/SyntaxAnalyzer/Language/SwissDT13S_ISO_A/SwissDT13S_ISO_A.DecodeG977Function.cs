/*
 * Fills a pecking-cycle function object from the letter-addressed parameters parsed out of one
 * program block, then fills gaps from defaults. The method walks the dictionary of letter keys and
 * converts the first code element under each recognised letter to a double or an int through
 * GetFunctionParameter. It flags that element as interpreted, so later stages can tell consumed
 * words from leftovers. Only after the loop does it check each parameter's IsDefined flag and call
 * GetDefaultValue, so defaults apply just to letters that still report undefined.
 */
using MachiningCycles = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// _ProgramContext is accepted but not read here. The result is written into _Function
        /// itself, which the caller still holds, rather than being returned.
        /// </summary>
        public void DecodeG977Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            // This is a direct cast, so passing any function that is not a MachiningCycles.Pecking
            // throws InvalidCastException instead of being skipped.
            var vOp955Function = (MachiningCycles.Pecking)_Function;

            foreach (var vFunctionElement in _SyntaxCodeElements)
            {
                // Only the first element of each list is converted and marked, so if a letter
                // carried several elements, the later ones keep IsInterpreted false. First()
                // throws InvalidOperationException on an empty list, so every list in the
                // dictionary must hold at least one element.
                var vCodeElement = vFunctionElement.Value.First();

                // Keys are compared with string.Equals, which is ordinal and case-sensitive. A
                // lowercase "z" matches no branch and its element stays uninterpreted.
                if (vFunctionElement.Key.Equals(@"Z"))
                {
                    vOp955Function.Z = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"X"))
                {
                    vOp955Function.X = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"Y"))
                {
                    vOp955Function.Y = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"H"))
                {
                    vOp955Function.H = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"I"))
                {
                    vOp955Function.I = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"J"))
                {
                    // J, K, L and D are read as int, while every other letter is read as double.
                    // The generic argument given to GetFunctionParameter and GetDefaultValue must
                    // match the type of the property being set.
                    vOp955Function.J = GetFunctionParameter<int>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"K"))
                {
                    vOp955Function.K = GetFunctionParameter<int>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }

                // This second chain starts with a fresh if rather than else if. Because each key
                // is one string, it can still match at most one branch across both chains. A
                // letter matching none of the fifteen, for example "A", is skipped without error
                // and its element left unmarked.
                if (vFunctionElement.Key.Equals(@"L"))
                {
                    vOp955Function.L = GetFunctionParameter<int>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"P"))
                {
                    vOp955Function.P = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"Q"))
                {
                    vOp955Function.Q = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"R"))
                {
                    vOp955Function.R = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"C"))
                {
                    vOp955Function.C = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"D"))
                {
                    vOp955Function.D = GetFunctionParameter<int>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"E"))
                {
                    vOp955Function.E = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
                else if (vFunctionElement.Key.Equals(@"F"))
                {
                    vOp955Function.F = GetFunctionParameter<double>(vFunctionElement.Key, vCodeElement.Value);
                    vCodeElement.IsInterpreted = true;
                }
            }

            // The default pass runs after the loop, so it sees every value the block supplied. For
            // example, if only Z and Q were parsed and their parameters report IsDefined, the
            // other thirteen letters are each taken from GetDefaultValue.
            if (!vOp955Function.ZParameter.IsDefined)
                vOp955Function.Z = GetDefaultValue<double>(@"Z");
            if (!vOp955Function.XParameter.IsDefined)
                vOp955Function.X = GetDefaultValue<double>(@"X");
            if (!vOp955Function.YParameter.IsDefined)
                vOp955Function.Y = GetDefaultValue<double>(@"Y");
            if (!vOp955Function.HParameter.IsDefined)
                vOp955Function.H = GetDefaultValue<double>(@"H");
            if (!vOp955Function.IParameter.IsDefined)
                vOp955Function.I = GetDefaultValue<double>(@"I");
            if (!vOp955Function.JParameter.IsDefined)
                vOp955Function.J = GetDefaultValue<int>(@"J");
            if (!vOp955Function.KParameter.IsDefined)
                vOp955Function.K = GetDefaultValue<int>(@"K");
            if (!vOp955Function.LParameter.IsDefined)
                vOp955Function.L = GetDefaultValue<int>(@"L");
            if (!vOp955Function.PParameter.IsDefined)
                vOp955Function.P = GetDefaultValue<double>(@"P");
            if (!vOp955Function.QParameter.IsDefined)
                vOp955Function.Q = GetDefaultValue<double>(@"Q");
            if (!vOp955Function.RParameter.IsDefined)
                vOp955Function.R = GetDefaultValue<double>(@"R");
            if (!vOp955Function.CParameter.IsDefined)
                vOp955Function.C = GetDefaultValue<double>(@"C");
            if (!vOp955Function.DParameter.IsDefined)
                vOp955Function.D = GetDefaultValue<int>(@"D");
            if (!vOp955Function.EParameter.IsDefined)
                vOp955Function.E = GetDefaultValue<double>(@"E");
            if (!vOp955Function.FParameter.IsDefined)
                vOp955Function.F = GetDefaultValue<double>(@"F");
        }
    }
}
