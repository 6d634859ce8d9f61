/*
 * Decodes the address parameters of a G933 threading cycle into a ThreadingCycle object. The
 * incoming syntax elements are grouped by address letter. Each recognised letter has its value
 * read with GetFunctionParameter, stored through the cycle's setter of the same name, and its
 * first element's Checked flag set from that letter's command setter's Modal value. A second pass,
 * after the loop, revisits every parameter that is not null or empty. It overwrites that parameter
 * with GetZeroSuppression applied to the matching DecodeG933 member, so it depends on the first
 * pass having run.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// _Function must be a ThreadingCycle, and every list in _SyntaxCodeElements must hold at
        /// least one element, because each case calls First() on it.
        /// </summary>
        public void DecodeG933Function(IInterpretableFunction _Function,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements,
            ProgramContext _ProgramContext)
        {
            // A direct cast, so any other function type throws InvalidCastException here rather
            // than yielding null.
            var function = (ThreadingCycle)_Function;

            // Each key is an address letter and each case writes a different parameter, so the
            // order in which the dictionary yields its entries does not change the result.
            foreach (var SyntaxCodeElementsKeyValuePair in _SyntaxCodeElements)
            {
                var syntaxCodeElements = SyntaxCodeElementsKeyValuePair.Value;
                switch (SyntaxCodeElementsKeyValuePair.Key)
                {
                    // Only the first element of the group gets its Checked flag set, even when the
                    // group holds more than one element; an empty group makes First() throw
                    // InvalidOperationException.
                    case "A":
                        function.A(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First().Checked =
                            ThreadingACommandSetter.Modal;
                        break;
                    case "C":
                        function.C(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First().Checked =
                            ThreadingCCommandSetter.Modal;
                        break;
                    case "D":
                        function.D(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First().Checked =
                            ThreadingDCommandSetter.Modal;
                        break;
                    // H, I, J and K are read as int, while A, C, D, P, Q and R are read as double,
                    // so GetFunctionParameter converts each group to a different type.
                    case "H":
                        function.H(GetFunctionParameter<int>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingHCommandSetter.Modal;
                        break;
                    case "I":
                        function.I(GetFunctionParameter<int>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingICommandSetter.Modal;
                        break;
                    case "J":
                        function.J(GetFunctionParameter<int>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingJCommandSetter.Modal;
                        break;
                    case "K":
                        function.K(GetFunctionParameter<int>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingKCommandSetter.Modal;
                        break;
                    case "P":
                        function.P(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingPCommandSetter.Modal;
                        break;
                    case "Q":
                        function.Q(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingQCommandSetter.Modal;
                        break;
                    case "R":
                        function.R(GetFunctionParameter<double>(syntaxCodeElements,
                            ThreadingACommandSetter.GetCodeByCommandText(
                                syntaxCodeElements.First().CommandText)));
                        syntaxCodeElements.First()
                            .Checked = ThreadingRCommandSetter.Modal;
                        break;
                    // Any letter other than these ten is skipped, so its value is not stored and
                    // its elements' Checked flags are left as they were.
                    default:
                        break;
                }
            }

            // Runs after the whole loop, so it sees every value the loop stored as well as any
            // value the cycle already held. A parameter that is still null or empty is left
            // untouched rather than being filled in from DecodeG933A.
            if (!IsNullOrEmpty(function.A()))
            {
                function.A(GetZeroSuppression(DecodeG933A));
            }

            if (!IsNullOrEmpty(function.C()))
            {
                function.C(GetZeroSuppression(DecodeG933C));
            }

            if (!IsNullOrEmpty(function.D()))
            {
                function.D(GetZeroSuppression(DecodeG933D));
            }

            // From here on, the integer parameters go through the same GetZeroSuppression call as
            // the double ones, each with its own DecodeG933 member.
            if (!IsNullOrEmpty(function.H()))
            {
                function.H(GetZeroSuppression(DecodeG933H));
            }

            if (!IsNullOrEmpty(function.I()))
            {
                function.I(GetZeroSuppression(DecodeG933I));
            }

            if (!IsNullOrEmpty(function.J()))
            {
                function.J(GetZeroSuppression(DecodeG933J));
            }

            if (!IsNullOrEmpty(function.K()))
            {
                function.K(GetZeroSuppression(DecodeG933K));
            }

            if (!IsNullOrEmpty(function.P()))
            {
                function.P(GetZeroSuppression(DecodeG933P));
            }

            if (!IsNullOrEmpty(function.Q()))
            {
                function.Q(GetZeroSuppression(DecodeG933Q));
            }

            // The last of the ten checks; R, like the others, is rewritten only if it already
            // holds a value.
            if (!IsNullOrEmpty(function.R()))
            {
                function.R(GetZeroSuppression(DecodeG933R));
            }
        }
    }
}
