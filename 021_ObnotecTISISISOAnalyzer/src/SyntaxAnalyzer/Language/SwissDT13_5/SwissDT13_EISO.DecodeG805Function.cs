/*
 * Fills the numeric fields of a TurboVariables function object from the parsed R parameters of a
 * G805 block. A matching pass reads the first code element under each recognised key into its
 * field and flags that element as decoded. A second pass then checks each field with
 * TurboVariables.IsG1 and overwrites any field that fails with the default for the same key. Both
 * passes build their keys the same way, so the two parts must stay in step when a parameter is
 * added or renamed.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TurboMacros;


namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO: ISOFanucTypeA
    {
        /// <summary>
        /// The function object is changed in place and nothing is returned. Dictionary keys are
        /// unique, so each field is assigned at most once in the loop, before the second pass.
        /// </summary>
        public void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, Obnotec.TISIS.ISOAnalyzer.Data.ProgramContext _ProgramContext)
        {
            // The explicit cast throws InvalidCastException if the function passed in is not a
            // TurboVariables, so this method only suits G805 functions built as that type.
            TurboVariables TurboVariablesFunction = (TurboVariables)_Function;

            // Entries whose key matches none of the branches are skipped and keep their IsDecoded
            // state, which leaves them for any other check to find. Order of the dictionary does
            // not matter because each branch writes a different field.
            foreach (var Element in _SyntaxCodeElements)
            {
                // Each key is "R" followed by the ToString text of a TurboFunctionParameters
                // member. The same text is rebuilt in the second pass for the GetDefaultValue
                // lookup.
                if (Element.Key == "R" + TurboFunctionParameters.PartCounter.ToString())
                {
                    // Only the first element in the list is read and flagged. Any further elements
                    // under the same key stay undecoded. First() throws InvalidOperationException
                    // if the list is empty.
                    TurboVariablesFunction.m_EISOPartCounter = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.MachiningTimeCounter.ToString())
                {
                    TurboVariablesFunction.m_EISOMachiningTimeCounter = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.TotalReelMeters.ToString())
                {
                    // TotalReelMeters is read as int, not double like the counters around it. The
                    // matching GetDefaultValue call in the second pass uses the same type, and
                    // both must change together if the field type changes.
                    TurboVariablesFunction.m_EISOTotalReelMeters = GetFunctionParameter<int>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.RemainingReelMeters.ToString())
                {
                    TurboVariablesFunction.m_EISORemainingReelMeters = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_x.ToString())
                {
                    // The x, y, z and a coordinates are read as int. The c, b, u and v coordinates
                    // below are read as double.
                    TurboVariablesFunction.m_EISOCoordinate_x = GetFunctionParameter<int>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_y.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_y = GetFunctionParameter<int>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_z.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_z = GetFunctionParameter<int>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_a.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_a = GetFunctionParameter<int>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_c.ToString())
                {
                    // The c branch is tested before the b branch. The keys differ, so this order
                    // has no effect on the result.
                    TurboVariablesFunction.m_EISOCoordinate_c = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_b.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_b = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_u.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_u = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
                else if (Element.Key == "R" + TurboFunctionParameters.Coordinate_v.ToString())
                {
                    TurboVariablesFunction.m_EISOCoordinate_v = GetFunctionParameter<double>(Element.Key, Element.Value.First().StringValue);
                    Element.Value.First().IsDecoded = true;
                }
            }

            // This pass runs for all twelve fields whether or not the loop found their key. A
            // field that was never assigned is tested with the value it already held, and if IsG1
            // returns false, the default for that key replaces it. A value that was read
            // successfully but fails IsG1 is also replaced.
            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOPartCounter))
                TurboVariablesFunction.m_EISOPartCounter = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.PartCounter.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOMachiningTimeCounter))
                TurboVariablesFunction.m_EISOMachiningTimeCounter = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.MachiningTimeCounter.ToString());

            // The int overload of GetDefaultValue pairs with the int read of TotalReelMeters. The
            // same pairing holds for the x, y, z and a coordinates below.
            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOTotalReelMeters))
                TurboVariablesFunction.m_EISOTotalReelMeters = TurboVariables.GetDefaultValue<int>("R" + TurboFunctionParameters.TotalReelMeters.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISORemainingReelMeters))
                TurboVariablesFunction.m_EISORemainingReelMeters = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.RemainingReelMeters.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_x))
                TurboVariablesFunction.m_EISOCoordinate_x = TurboVariables.GetDefaultValue<int>("R" + TurboFunctionParameters.Coordinate_x.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_y))
                TurboVariablesFunction.m_EISOCoordinate_y = TurboVariables.GetDefaultValue<int>("R" + TurboFunctionParameters.Coordinate_y.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_z))
                TurboVariablesFunction.m_EISOCoordinate_z = TurboVariables.GetDefaultValue<int>("R" + TurboFunctionParameters.Coordinate_z.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_a))
                TurboVariablesFunction.m_EISOCoordinate_a = TurboVariables.GetDefaultValue<int>("R" + TurboFunctionParameters.Coordinate_a.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_c))
                TurboVariablesFunction.m_EISOCoordinate_c = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.Coordinate_c.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_b))
                TurboVariablesFunction.m_EISOCoordinate_b = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.Coordinate_b.ToString());

            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_u))
                TurboVariablesFunction.m_EISOCoordinate_u = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.Coordinate_u.ToString());

            // The v coordinate is the last field checked. After this line every field holds either
            // a value that passed IsG1 or the default for its key.
            if (!TurboVariables.IsG1(TurboVariablesFunction.m_EISOCoordinate_v))
                TurboVariablesFunction.m_EISOCoordinate_v = TurboVariables.GetDefaultValue<double>("R" + TurboFunctionParameters.Coordinate_v.ToString());
        }
    }
}
