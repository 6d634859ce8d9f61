/*
 * Fills a ToolIndexing function from the parameters parsed for it in the EvoDECO10ISO_10 language.
 * Each parameter whose key matches one of four resource-string names is converted to int or double
 * by GetFunctionParameter and passed to the matching adder, and a flag read from embedded data is
 * set on its first code element. After that, four checks run, and each one that reports no value
 * adds a default built from the same resource name.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.Interpolator.Data;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO10_10
{
    public partial class EvoDECO10ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// function must be a ToolIndexing or the cast throws InvalidCastException; pc is not read
        /// here.
        /// </summary>
        private void ApplyToolIndexing(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> parentParameters, ProgramContext pc)
        {
            ToolIndexing toolIndexing = (ToolIndexing)function;
            // Keys that match none of the four names are skipped. For a matched key only the first
            // code element is used, and an empty list makes First throw InvalidOperationException.
            foreach (var parameter in parentParameters)
            {
                if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(1480)))
                {
                    InstanceHolder1059.AddIntParameter(toolIndexing, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    // Each parameter kind reads its flag from its own embedded-data offset, and
                    // the flag is set on the element the value was taken from.
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36128) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(9000)))
                {
                    SingletonHolder0283.AddIntFallback(toolIndexing, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36132) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(4852)))
                {
                    InstanceHolder825.AddToolIndex(toolIndexing, GetFunctionParameter<int>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36136) != 0);
                }
                else if (InstanceHolder992.AreEqual(parameter.Key, StringResources.ReadString(8338)))
                {
                    // This is the only parameter converted as double rather than int.
                    DoubleParameterAdder.AddDoubleParameter(toolIndexing, GetFunctionParameter<double>(parameter.Key, ParameterValueWrapper.Wrap(parameter.Value.First())));
                    BothHolder63.SetFlag(parameter.Value.First(), EmbeddedDataReader.ReadInt32(36140) != 0);
                }
            }
            // Defaults are applied only after every supplied parameter has been added, so each
            // check sees what the source provided.
            if (!EnumerableFirstHelper.HasAnyElement(toolIndexing))
            {
                InstanceHolder1059.AddIntParameter(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(1480)));
            }
            if (!SingletonHolder0133.HasIntElement(toolIndexing))
            {
                SingletonHolder0283.AddIntFallback(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9000)));
            }
            if (!InstanceHolder1129.HasFallbackElement(toolIndexing))
            {
                InstanceHolder825.AddToolIndex(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(4852)));
            }
            if (!DoubleElementFinder.HasDoubleElement(toolIndexing))
            {
                // The double default comes from CreateDefaultValue, while the three defaults above
                // come from CreateDefaultToolSet.
                DoubleParameterAdder.AddDoubleParameter(toolIndexing, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
            }
        }
    }
}
