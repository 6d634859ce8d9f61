/*
 * Fills an EndOfBarTest from the parameters parsed for an end-of-bar function. Each recognised
 * parameter name is matched against a resource string. The first code element's value for that
 * name is converted into the matching property, and that element's IsInterpreted flag is set from
 * embedded data. Properties that no parameter supplied are then filled with default values looked
 * up by the same resource strings. The parameter pass must run before the default pass, because
 * defaults only go to properties that are still null.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// The function must be an EndOfBarTest. Each mapping key is a parameter name, and its list
        /// holds the code elements written for that name. The context argument is not read here.
        /// </summary>
        private void ApplyEndOfBarFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> functionToElementMapping, ProgramContext context)
        {
            // This is a direct cast, so any other function type throws InvalidCastException here
            // rather than being skipped.
            EndOfBarTest test = (EndOfBarTest)function;
            // IntervalBeginDepth never comes from the program's parameters. It is always set from
            // the embedded integer, independent of the loop.
            test.IntervalBeginDepth = EmbeddedDataReader.ReadInt32(70132);
            // At most one branch runs for each entry. Keys that match none of the nine names are
            // ignored, and their elements keep their IsInterpreted state. If two keys match the
            // same name, the one enumerated later overwrites the earlier value.
            foreach (var parameter in functionToElementMapping)
            {
                if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(4852)))
                {
                    // Only the first element of the list is converted and flagged, and any further
                    // elements are left untouched. First() throws InvalidOperationException if a
                    // key maps to an empty list.
                    test.DepthOfMaterialRetraction = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    // The flag is true only when the embedded integer is nonzero. Whether the
                    // element counts as interpreted therefore comes from embedded data, not from
                    // the conversion result.
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70136) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(4855)))
                {
                    test.MinimumWorkLengthWithincycle = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70140) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(2876)))
                {
                    test.WorkingOffset = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70144) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(9000)))
                {
                    test.MaximumPossibleWorkLength = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70148) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(9089)))
                {
                    test.RetractionVelocity = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70152) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(8338)))
                {
                    test.TriggerVelocity = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70156) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(9074)))
                {
                    test.FeedCapacityControl = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70160) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(9080)))
                {
                    // This branch alone converts to int, while the others use double. The matching
                    // default below also uses int.
                    test.ClearBarOptionPin = GetFunctionParameter<int>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70164) != 0;
                }
                else if (parameter.Key.EqualsWithFailOption(StringResources.ReadString(9083)))
                {
                    test.PinLevelAtBeginningOfBar = GetFunctionParameter<double>(parameter.Key, parameter.Value.First().Value);
                    parameter.Value.First().IsInterpreted = EmbeddedDataReader.ReadInt32(70168) != 0;
                }
            }
            // A property is filled from its default only when it is still null after the loop, so
            // a supplied parameter takes precedence. For example, a key matching the second name
            // sets MinimumWorkLengthWithincycle, and its default lookup is skipped. Each default
            // uses the same resource string as its branch above, so a name changed in one place
            // must change in both.
            if (test.DepthOfMaterialRetraction == null)
            {
                test.DepthOfMaterialRetraction = GetDefaultParameterValue<double>(StringResources.ReadString(4852));
            }
            if (test.MinimumWorkLengthWithincycle == null)
            {
                test.MinimumWorkLengthWithincycle = GetDefaultParameterValue<double>(StringResources.ReadString(4855));
            }
            if (test.WorkingOffset == null)
            {
                test.WorkingOffset = GetDefaultParameterValue<double>(StringResources.ReadString(2876));
            }
            if (test.MaximumPossibleWorkLength == null)
            {
                test.MaximumPossibleWorkLength = GetDefaultParameterValue<double>(StringResources.ReadString(9000));
            }
            if (test.RetractionVelocity == null)
            {
                test.RetractionVelocity = GetDefaultParameterValue<double>(StringResources.ReadString(9089));
            }
            if (test.TriggerVelocity == null)
            {
                test.TriggerVelocity = GetDefaultParameterValue<double>(StringResources.ReadString(8338));
            }
            if (test.FeedCapacityControl == null)
            {
                test.FeedCapacityControl = GetDefaultParameterValue<double>(StringResources.ReadString(9074));
            }
            if (test.ClearBarOptionPin == null)
            {
                test.ClearBarOptionPin = GetDefaultParameterValue<int>(StringResources.ReadString(9080));
            }
            if (test.PinLevelAtBeginningOfBar == null)
            {
                // Each property is checked on its own, so the order of these default blocks does
                // not affect the result.
                test.PinLevelAtBeginningOfBar = GetDefaultParameterValue<double>(StringResources.ReadString(9083));
            }
        }
    }
}
