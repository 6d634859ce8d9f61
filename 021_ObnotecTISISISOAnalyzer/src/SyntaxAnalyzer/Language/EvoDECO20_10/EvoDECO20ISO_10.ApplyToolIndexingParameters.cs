/*
 * Fills a ToolIndexing function from parsed parameters. Each entry of toBeProcessed whose key
 * equals one of four resource messages is converted by GetFunctionParameter to int or double and
 * added through a matching helper. Its first code element then gets a flag read from embedded
 * data. After the loop, four checks on the function decide whether to add a default value for each
 * of the same four keys.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        private void ApplyToolIndexingParameters(IInterpretableFunction func, IDictionary<string, List<SyntaxAnalyserCodeElement>> toBeProcessed, ProgramContext programContext)
        {
            // The cast goes through object, so no compile-time conversion check applies; at
            // runtime it throws InvalidCastException unless func really is a ToolIndexing.
            Functions.TMCISOLanguageBase.ToolIndexing toolIndexing = (Functions.TMCISOLanguageBase.ToolIndexing)(object)func;
            // Keys matching none of the four messages are skipped. Only the first element of each
            // list is read, and LINQ First throws InvalidOperationException on an empty list.
            foreach (var item in toBeProcessed)
            {
                if (item.Key == StringResources.GetMessage(1480))
                {
                    InstanceHolder1059.AddIntParameter(toolIndexing, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    // The flag on the source element comes from an embedded integer compared with
                    // zero; each branch reads its own offset.
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(32820) != 0);
                }
                else if (item.Key == StringResources.GetMessage(9000))
                {
                    SingletonHolder0283.AddIntFallback(toolIndexing, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(32824) != 0);
                }
                else if (item.Key == StringResources.GetMessage(4852))
                {
                    InstanceHolder825.AddToolIndex(toolIndexing, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(32828) != 0);
                }
                else if (item.Key == StringResources.GetMessage(8338))
                {
                    DoubleParameterAdder.AddDoubleParameter(toolIndexing, GetFunctionParameter<double>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
                    BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(32832) != 0);
                }
            }
            // These checks run after the loop so that explicit parameters are added first, and a
            // default for a key depends on what that loop already put into toolIndexing.
            if (!SelfHolder0052.Negate(EnumerableFirstHelper.HasAnyElement(toolIndexing)))
            {
                InstanceHolder1059.AddIntParameter(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(1480)));
            }
            if (!SelfHolder0052.Negate(SingletonHolder0133.HasIntElement(toolIndexing)))
            {
                SingletonHolder0283.AddIntFallback(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9000)));
            }
            if (!SelfHolder0052.Negate(InstanceHolder1129.HasFallbackElement(toolIndexing)))
            {
                InstanceHolder825.AddToolIndex(toolIndexing, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852)));
            }
            if (!SelfHolder0052.Negate(DoubleElementFinder.HasDoubleElement(toolIndexing)))
            {
                // Unlike the three integer keys, which take CreateDefaultToolSet, this double
                // parameter gets its default from CreateDefaultValue.
                DoubleParameterAdder.AddDoubleParameter(toolIndexing, InstanceHolder0745.CreateDefaultValue(StringResources.GetMessage(8338)));
            }
        }
    }
}
