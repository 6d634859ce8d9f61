/*
 * Builds the per-channel tables that map G-code keys, taken from StringResources messages, to
 * IInterpretableFunction objects for this control type, on top of the tables that ISOFanucTypeA
 * already returns. Each method creates one function object per key into a common, left or right
 * staging dictionary. It then copies the common and left entries into single channel entries and
 * the right entries into every channel in a range that ends at _NbChannel. The base tables must
 * already hold every channel key used here, and no key added here may already be present in its
 * target channel.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Returns the base main G-function table with this language's entries merged into it, so
        /// the result is the base dictionary itself, not a copy.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // Every entry below goes into these inner dictionaries through Add, which throws
            // ArgumentException if the base table already maps the same key for that channel.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> g_returnFunction = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Staging dictionaries keep each group's entries apart until they are merged; Add also
            // throws if the same message key is added twice to one group.
            Dictionary<string, IInterpretableFunction> g_functionCommon = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> g_functionLeft = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> g_functionRight = new Dictionary<string, IInterpretableFunction>();

            // Each Create call runs once here, so a function object placed in several channels is
            // the same object in all of them.
            g_functionCommon.Add(StringResources.GetMessage(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            g_functionCommon.Add(StringResources.GetMessage(11851), ProxyHolder.Create());
            g_functionCommon.Add(StringResources.GetMessage(11858), InstanceHolder039.Create());
            g_functionCommon.Add(StringResources.GetMessage(11865), SelfHolder096.Create());
            g_functionCommon.Add(StringResources.GetMessage(12584), InstanceHolder923.Create());
            g_functionCommon.Add(StringResources.GetMessage(8450), InstanceHolder075.Create());
            g_functionCommon.Add(StringResources.GetMessage(8457), Sentinel60.Create());
            g_functionCommon.Add(StringResources.GetMessage(8464), InstanceHolder686.Create());
            g_functionCommon.Add(StringResources.GetMessage(8471), AxisFunctionFactory.Create());
            g_functionCommon.Add(StringResources.GetMessage(8478), SingletonHolder0045.Create());
            g_functionCommon.Add(StringResources.GetMessage(8492), PanelHolder.Create());
            g_functionCommon.Add(StringResources.GetMessage(8499), Fennel.Create());
            g_functionCommon.Add(StringResources.GetMessage(12591), InstanceHolder0863.Create());
            g_functionCommon.Add(StringResources.GetMessage(12598), InstanceHolder1135.Create());
            g_functionCommon.Add(StringResources.GetMessage(12605), InstanceHolder856.Create());
            g_functionCommon.Add(StringResources.GetMessage(12577), SingletonHolder0602.Create());
            // Several keys here come from the same message ids as the common group (8450, 12591,
            // 12598, 12605, 12577). They can sit in both groups only if the channel reads for
            // common and left select different channel entries; otherwise the second Add throws.
            g_functionLeft.Add(StringResources.GetMessage(8450), InstanceHolder21.Create());
            g_functionLeft.Add(StringResources.GetMessage(12563), SelfHolder0132.Create());
            g_functionLeft.Add(StringResources.GetMessage(11900), JumpHolder.Create());
            g_functionLeft.Add(StringResources.GetMessage(11893), InstanceHolder93.CreateProbeFunction());
            g_functionLeft.Add(StringResources.GetMessage(12591), InstanceHolder1029.Create());
            g_functionLeft.Add(StringResources.GetMessage(12598), InstanceHolder0262.Create());
            g_functionLeft.Add(StringResources.GetMessage(12605), Holder13.Create());
            g_functionLeft.Add(StringResources.GetMessage(12577), SingletonHolder0602.Create());
            // Right-group entries are not bound to one channel; the loop below copies them into
            // each channel in its range.
            g_functionRight.Add(StringResources.GetMessage(8558), SingletonHolder11.Create());
            g_functionRight.Add(StringResources.GetMessage(12225), Holder118.CreateBasicExtractorFunction());
            g_functionRight.Add(StringResources.GetMessage(11872), InstanceHolder0284.Create());
            g_functionRight.Add(StringResources.GetMessage(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            g_functionRight.Add(StringResources.GetMessage(8607), SelfHolder1162.Create());
            g_functionRight.Add(StringResources.GetMessage(8614), InstanceHolder32.Create());
            g_functionRight.Add(StringResources.GetMessage(8621), InstanceHolder846.Create());
            g_functionRight.Add(StringResources.GetMessage(12246), Holder89.CreateCleaningStopFunction());
            g_functionRight.Add(StringResources.GetMessage(8670), InstanceHolder324.Create());
            g_functionRight.Add(StringResources.GetMessage(8684), SingletonHolder0493.Create());
            g_functionRight.Add(StringResources.GetMessage(8705), Kelp.Create());
            g_functionRight.Add(StringResources.GetMessage(8579), SingletonHolder0472.Create());
            g_functionRight.Add(StringResources.GetMessage(8761), SingletonHolder0924.Create());


            foreach (KeyValuePair<string, IInterpretableFunction> pair in g_functionCommon)
            {
                // The indexer throws KeyNotFoundException if the base table has no entry for the
                // channel number read from EmbeddedDataReader.
                g_returnFunction[EmbeddedDataReader.GetInt(51672)].Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> pair in g_functionLeft)
            {
                g_returnFunction[EmbeddedDataReader.GetInt(51676)].Add(pair.Key, pair.Value);
            }

            // Start and step both come from EmbeddedDataReader, and the upper bound is inclusive;
            // when _NbChannel is below the start value, no channel receives the right-group
            // entries.
            for (int i = EmbeddedDataReader.GetInt(51680); i <= _NbChannel; i += EmbeddedDataReader.GetInt(51684))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> pair in g_functionRight)
                {
                    // Each channel in the range gets the same function objects, not fresh ones per
                    // channel.
                    g_returnFunction[i].Add(pair.Key, pair.Value);
                }
            }

            return g_returnFunction;

        }

        /// <summary>
        /// Merges this language's auxiliary G functions into the base table in the same common,
        /// left and right pattern as the main table, using IDictionary values.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            Dictionary<int, IDictionary<string, IInterpretableFunction>> g_returnFunction = base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> g_function_common = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> g_function_left = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> g_function_right = new Dictionary<string, IInterpretableFunction>();

            // Only the right group is filled, so the common and left loops below add nothing.
            g_function_right.Add(StringResources.GetMessage(8392), SingletonHolder0184.Create());
            g_function_right.Add(StringResources.GetMessage(8397), SingletonHolder0025.Create());

            foreach (KeyValuePair<string, IInterpretableFunction> pair in g_function_common)
            {
                g_returnFunction[EmbeddedDataReader.GetInt(51688)].Add(pair.Key, pair.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> pair in g_function_left)
            {
                g_returnFunction[EmbeddedDataReader.GetInt(51692)].Add(pair.Key, pair.Value);
            }

            for (int i = EmbeddedDataReader.GetInt(51696); i <= _NbChannel; i += EmbeddedDataReader.GetInt(51700))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> pair in g_function_right)
                {
                    // Because the values are typed IDictionary, the pair is added through its
                    // ICollection of key-value pairs, which still throws on a key already present
                    // in that channel.
                    g_returnFunction[i].Add(pair);
                }
            }

            return g_returnFunction;

        }
    }
}
