/*
 * Copies the recognised arguments of a numerical engraving call onto its cycle object. The method
 * casts the function to the engraving cycle and walks every key in the code element container,
 * comparing it with fourteen resource strings looked up by number. On a match, the first element's
 * value is converted to int or double by GetFunctionParameter and handed to
 * ParameterSetter.SetParameter under that same resource string, and the element is flagged as
 * parsed. Keys with no match are skipped and their elements keep their flag unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase : ISOLanguageBase
    {
        #region G973_NumericalGraving

        /// <summary>
        /// Numerical engraving. Stores each recognised argument on the cycle and marks its code element as parsed.
        /// </summary>
        private void ApplyNumericalEngravingParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElementContainer, ProgramContext programContext)
        {
            // The cast requires the caller to pass a G973_NumericalEngraving; any other function
            // type makes it throw InvalidCastException before any parameter is set.
            var cycle = (G973_NumericalEngraving)function;

            // Each key is visited once, and the else-if chain lets it match at most one branch, so
            // each parameter is set at most once per call, in the dictionary's enumeration order.
            foreach (var elementValues in codeElementContainer)
            {
                var key = elementValues.Key;

                // Each branch reads the same resource number for both the comparison and the
                // parameter name, so the name given to SetParameter always equals the matched key.
                if (key == StringResources.ReadString(4855))
                {
                    // Only the first element for a key is read; further elements under the same
                    // key are ignored and stay unflagged. An empty list makes First() throw
                    // InvalidOperationException.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(4855), GetFunctionParameter<int>(key, elementValues.Value.First().Value));
                    // Setting the flag records that this element was consumed by the function; it
                    // is set only after SetParameter returns, so a conversion that throws leaves
                    // the element unflagged.
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(2876))
                {
                    // This branch converts to double, unlike the int branch above. Four of the
                    // fourteen keys (4855, 9000, 9080, 7801) use int and the other ten use double,
                    // so the generic argument must match the parameter's type on the cycle.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2876), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9000), GetFunctionParameter<int>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9089))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9089), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(8338))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(8338), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9074))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9074), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9080))
                {
                    // Another int-typed parameter; changing its type here without changing the
                    // cycle's matching parameter would pass SetParameter a value of the other
                    // type.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9080), GetFunctionParameter<int>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9086))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9086), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(7801), GetFunctionParameter<int>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9092), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(9614))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(9614), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(2879))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2879), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(2873))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(2873), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
                else if (key == StringResources.ReadString(3165))
                {
                    // In the last branch, a key equal to none of the fourteen strings falls
                    // through with no effect, so unknown arguments produce no error here.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycle), StringResources.ReadString(3165), GetFunctionParameter<double>(key, elementValues.Value.First().Value));
                    elementValues.Value.First().IsAlreadyParsedInFunction = true;
                }
            }
        }
        #endregion
    }
}
