/*
 * Fills an end-of-bar test element from the parsed parameters of its program line. AddBarTest
 * casts the incoming function to EndOfBarTest and sets its bar code. It then walks the line's code
 * elements, grouped by key, copying the first value of each recognised key into the matching test
 * property and flagging that element so its error is ignored. Afterwards, any of the nine
 * properties that is still not valid is replaced by a parameter built from its key alone. The
 * context argument is not read here.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT38_5_ISO_A
{
    public partial class SwissDT38_5ISO_A : ISOFanucTypeA
    {
        private void AddBarTest(IInterpretableFunction codeElement, IDictionary<string, List<SyntaxAnalyserCodeElement>> syntaxCodeElements, ProgramContext context)
        {
            // The cast throws if the element is of another type, so callers must pass only
            // end-of-bar tests.
            EndOfBarTest test = (EndOfBarTest)codeElement;
            test.BarCode = Resource.Bar001;
            // Dictionary keys are unique, so each property is set at most once per call, and the
            // order of keys does not matter. Keys not matched below are left untouched, so their
            // elements keep normal error reporting.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> pair in syntaxCodeElements)
            {
                if (pair.Key.Equals(Resource.G81))
                {
                    // Only the first element of each list is read and flagged; further elements
                    // under the same key stay as they were. First throws on an empty list, so
                    // every matched list must hold at least one element.
                    test.HelicalRadius = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.G83))
                {
                    test.HelixStepTop = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.G181))
                {
                    test.FreeHoleMilling2nd = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.G771))
                {
                    test.MandrelingTappingRightTH = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.G773))
                {
                    test.SynchronTapping = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.G831))
                {
                    test.PeckDrilling = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.R801))
                {
                    test.TriangularInterpolation = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.M4))
                {
                    // Unlike the other eight properties, this value is read as an int rather than
                    // a double.
                    test.M4Code = GetFunctionParameter<int>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
                else if (pair.Key.Equals(Resource.R802))
                {
                    test.PolygonInterpQuadangularTH = GetFunctionParameter<double>(pair.Key, pair.Value.First().FunctionValue);
                    pair.Value.First().IgnoreError = true;
                }
            }

            // These checks run after the loop, so they also catch a key absent from the line. In
            // that case the property keeps its earlier value and is replaced here only if that
            // value is not valid. A value that was read but is not valid is replaced too. Either
            // way, the replacement is a parameter carrying just its key.
            if (!test.HelicalRadius.IsValid)
            {
                test.HelicalRadius = new FunctionParameter<double>(Resource.G81);
            }

            if (!test.HelixStepTop.IsValid)
            {
                test.HelixStepTop = new FunctionParameter<double>(Resource.G83);
            }

            if (!test.FreeHoleMilling2nd.IsValid)
            {
                test.FreeHoleMilling2nd = new FunctionParameter<double>(Resource.G181);
            }

            if (!test.MandrelingTappingRightTH.IsValid)
            {
                test.MandrelingTappingRightTH = new FunctionParameter<double>(Resource.G771);
            }

            if (!test.SynchronTapping.IsValid)
            {
                test.SynchronTapping = new FunctionParameter<double>(Resource.G773);
            }

            if (!test.PeckDrilling.IsValid)
            {
                test.PeckDrilling = new FunctionParameter<double>(Resource.G831);
            }

            if (!test.TriangularInterpolation.IsValid)
            {
                test.TriangularInterpolation = new FunctionParameter<double>(Resource.R801);
            }

            if (!test.M4Code.IsValid)
            {
                test.M4Code = new FunctionParameter<int>(Resource.M4);
            }

            if (!test.PolygonInterpQuadangularTH.IsValid)
            {
                test.PolygonInterpQuadangularTH = new FunctionParameter<double>(Resource.R802);
            }
        }
    }
}
