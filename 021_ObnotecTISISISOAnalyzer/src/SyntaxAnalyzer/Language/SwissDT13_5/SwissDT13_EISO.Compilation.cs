/*
 * Copies a fixed set of hash-prefixed parameter values from parsed code elements onto a
 * G949_PP_ManagementUserSocket function object. ApplyCodeElementParameters walks each group of
 * elements and compares the first element's generic text against the known keys. On a match, it
 * stores that element's first word as a typed property and sets the element's parameter level to
 * 0. Groups whose text matches no key are passed over without any change.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// The function passed in must actually be a G949_PP_ManagementUserSocket, or the cast
        /// below throws InvalidCastException. Each list in Items must be non-empty, or First()
        /// throws InvalidOperationException. A matched element must also have at least one word.
        /// </summary>
        private void ApplyCodeElementParameters(
    IInterpretableFunction Function,
    IDictionary<string, List<SyntaxAnalyserCodeElement>> Items,
     ProgramContext Tag)
        {
            // The cast gives access to SetPropertyWithoutValidation on the concrete type.
            // SetLevelForParameter is still called through the interface, and both calls reach the
            // same object.
            G949_PP_ManagementUserSocket data = (G949_PP_ManagementUserSocket)Function;

            // Only the first element of each list is read; any later elements are ignored.
            // Matching uses the element's GenericText, not the dictionary key.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in Items)
            {
         
                // Plain string equality is exact and case-sensitive, so the text must be exactly
                // "#4852"; a form such as "# 4852" falls through every branch.
                if (pair.Value.First().GenericText == "#4852")
                {
                    // The first word's integer reading is passed to GetFunctionParameter<int>
                    // together with its element. The result is stored under the same key the
                    // element's text matched.
                    data.SetPropertyWithoutValidation("#4852", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    // This marks the same element whose value was just stored. Every matched key
                    // receives the same level, 0.
                    Function.SetLevelForParameter(pair.Value.First(), 0);
                   
                }
                else if (pair.Value.First().GenericText == "#4855")
                {
                    data.SetPropertyWithoutValidation("#4855", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#2876")
                {
                    data.SetPropertyWithoutValidation("#2876", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9000")
                {
                    data.SetPropertyWithoutValidation("#9000", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9089")
                {
                    data.SetPropertyWithoutValidation("#9089", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9074")
                {
                    data.SetPropertyWithoutValidation("#9074", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9077")
                {
                    data.SetPropertyWithoutValidation("#9077", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9080")
                {
                    data.SetPropertyWithoutValidation("#9080", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9083")
                {
                    data.SetPropertyWithoutValidation("#9083", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9086")
                {
                    // This is the only key read through AsDouble and GetFunctionParameter<double>;
                    // every other key uses AsInteger and int.
                    data.SetPropertyWithoutValidation("#9086", GetFunctionParameter<double>(pair.Value.First(), pair.Value.First().Words.First().AsDouble));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#9092")
                {
                    data.SetPropertyWithoutValidation("#9092", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#2879")
                {
                    data.SetPropertyWithoutValidation("#2879", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }
                else if (pair.Value.First().GenericText == "#2873")
                {
                    // This is the last key checked. Text that reaches past it stores nothing and
                    // sets no level, and the loop moves on to the next group.
                    data.SetPropertyWithoutValidation("#2873", GetFunctionParameter<int>(pair.Value.First(), pair.Value.First().Words.First().AsInteger));

                    Function.SetLevelForParameter(pair.Value.First(), 0);
                }

            }
        }
        }
}
