/*
 * Fills the parameters of an axis-switching synchronized function from a parsed block, then tops
 * them up with machine defaults. Each block entry whose key matches one of seven message strings
 * has its first element's value converted to an integer and added to the matching parameter of the
 * function. After the loop, each of those seven parameters is checked, and a machine default for
 * the same key is added wherever the check fails.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDECO36_10
{
    public partial class SwissDeco36TB_10_ISO : TMCISOLanguageSwissMachine3Channel
    {
        /// <summary>
        /// The dictionary maps keys to lists of code elements, but only the first element of a
        /// matched list is read or marked. An empty list under a matching key makes First throw.
        /// </summary>
        private void ApplyAxisSwitchingFunctions(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> blockDictionary, ProgramContext context)
        {
            // A direct cast, so a function that is not an AxisSwitchingSynchronizedBase throws
            // InvalidCastException before any parameter is touched.
            var synchedFunction = (AxisSwitchingSynchronizedBase)function;

            // Dictionary order decides the order of the add calls. Entries whose key matches none
            // of the seven messages are skipped and left unmarked.
            foreach (var codeElement in blockDictionary)
            {
                // Each branch follows the same pattern: convert, add, then mark. The key is passed
                // to GetFunctionParameter together with the value so the conversion knows which
                // parameter it handles.
                if (codeElement.Key == StringResources.GetMessage(2879))
                {
                    synchedFunction.addSignalDeleteStrobeFixture(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    // Whether the element counts as processed comes from an embedded integer. Any
                    // non-zero value marks it, and zero leaves it unprocessed even though its
                    // value was already added.
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76400) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(2873))
                {
                    synchedFunction.addSignalClampingStrobeFixture(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76404) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(3165))
                {
                    synchedFunction.addSignalDeleteStrobeAxisA(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76408) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(4852))
                {
                    synchedFunction.addSignalClampingStrobeAxisA(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76412) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(4855))
                {
                    synchedFunction.addPosition1relToPos2relAxisA(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76416) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(2876))
                {
                    synchedFunction.addCheckPosition1CommandFixture(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76420) != 0;
                }
                else if (codeElement.Key == StringResources.GetMessage(9098))
                {
                    synchedFunction.addPosition1relToPos2relFixture(GetFunctionParameter<int>(codeElement.Key, codeElement.Value.First().ParameterValue));
                    codeElement.Value.First().IsProcessed = EmbeddedDataReader.GetInt(76424) != 0;
                }
            }

            // This pass runs after the loop so it sees values taken from the block. For each of
            // the seven parameters, a false result from CheckParameterLastDefault adds the machine
            // default looked up under the same message key the loop matched on.
            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.signalDeleteStrobeFixture))
            {
                synchedFunction.addSignalDeleteStrobeFixture(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(2879)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.signalClampingStrobeFixture))
            {
                synchedFunction.addSignalClampingStrobeFixture(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(2873)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.signalDeleteStrobeAxisA))
            {
                synchedFunction.addSignalDeleteStrobeAxisA(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(3165)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.signalClampingStrobeAxisA))
            {
                synchedFunction.addSignalClampingStrobeAxisA(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(4852)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.position1relToPos2relAxisA))
            {
                synchedFunction.addPosition1relToPos2relAxisA(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(4855)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.checkPosition1CommandFixture))
            {
                synchedFunction.addCheckPosition1CommandFixture(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(2876)));
            }

            if (!SyntaxLanguageValuesChecker.CheckParameterLastDefault(synchedFunction.position1relToPos2relFixture))
            {
                synchedFunction.addPosition1relToPos2relFixture(SyntaxLanguageParameter.getMachineDefaultParameter(StringResources.GetMessage(9098)));
            }

            // Every change is made in place on the function object and on the block's code
            // elements, so nothing is returned.
            return;
        }
    }
}
