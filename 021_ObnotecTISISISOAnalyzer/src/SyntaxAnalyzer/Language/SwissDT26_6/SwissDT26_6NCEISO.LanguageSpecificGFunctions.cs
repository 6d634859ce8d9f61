/*
 * Extends the inherited per-channel tables of main and auxiliary G functions with entries for this
 * language. Each override takes the base class's result, which maps an integer index to a
 * dictionary from a resolved message string to an IInterpretableFunction. It then fills up to
 * three local maps: entries for one fixed index, entries for a second fixed index, and entries
 * copied into every channel index up to _NbChannel. The indices and loop bounds come from
 * EmbeddedDataReader and the keys from StringResources, so the base result must already hold a
 * dictionary for every index these loops touch.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26_6
{
    /// <summary>
    /// The language is a Kind of ISO-FANUC for the SWISS-DT 26 / 6 platform
    /// </summary>
    public partial class SwissDT26_6NCEISO : ISOFanucTypeA
    {
        /// <summary>
        /// Get Functions for the language specific
		/// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>>
            GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
	        // The base table is extended in place and returned, so a key the base already
	        // registered for the same index makes Add throw ArgumentException.
	        Dictionary<int, Dictionary<string, IInterpretableFunction>> retval =
		        base.GetLanguageSpecificGMainFunctions(_NbChannel);

	        Dictionary<string, IInterpretableFunction> common_funcs = new Dictionary<string, IInterpretableFunction>();
	        Dictionary<string, IInterpretableFunction> no_operation = new Dictionary<string, IInterpretableFunction>();
	        Dictionary<string, IInterpretableFunction> channel_specific = new Dictionary<string, IInterpretableFunction>();

	        // Keys are looked up message texts, so two ids resolving to the same string would make
	        // Add throw while this map is built.
	        common_funcs.Add(StringResources.GetMessage(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            common_funcs.Add(StringResources.GetMessage(11851), ProxyHolder.Create());
            common_funcs.Add(StringResources.GetMessage(11858), InstanceHolder039.Create());
            common_funcs.Add(StringResources.GetMessage(11865), SelfHolder096.Create());
            common_funcs.Add(StringResources.GetMessage(12584), InstanceHolder923.Create());
            common_funcs.Add(StringResources.GetMessage(8450), InstanceHolder075.Create());
            common_funcs.Add(StringResources.GetMessage(8457), Sentinel60.Create());
            common_funcs.Add(StringResources.GetMessage(8464), InstanceHolder686.Create());
            common_funcs.Add(StringResources.GetMessage(8471), AxisFunctionFactory.Create());
            common_funcs.Add(StringResources.GetMessage(8478), SingletonHolder0045.Create());
            common_funcs.Add(StringResources.GetMessage(8492), PanelHolder.Create());
            common_funcs.Add(StringResources.GetMessage(12747), MainHandler12.Create());
            common_funcs.Add(StringResources.GetMessage(8499), Fennel.Create());
            common_funcs.Add(StringResources.GetMessage(12591), InstanceHolder0863.Create());
            common_funcs.Add(StringResources.GetMessage(12598), InstanceHolder1135.Create());
            common_funcs.Add(StringResources.GetMessage(12605), InstanceHolder856.Create());
            common_funcs.Add(StringResources.GetMessage(12577), SingletonHolder0602.Create());

			// Ids 8450, 12591, 12598, 12605 and 12577 also appear in common_funcs. That works only
			// because these entries go into the inner dictionary chosen by a different embedded
			// index. For 12577 both lists call SingletonHolder0602.Create().
			no_operation.Add(StringResources.GetMessage(8450), InstanceHolder21.Create());
			no_operation.Add(StringResources.GetMessage(12563), SelfHolder0132.Create());
			no_operation.Add(StringResources.GetMessage(11900), JumpHolder.Create());
			no_operation.Add(StringResources.GetMessage(11893), InstanceHolder93.CreateProbeFunction());
			no_operation.Add(StringResources.GetMessage(12591), InstanceHolder1029.Create());
			no_operation.Add(StringResources.GetMessage(12598), InstanceHolder0262.Create());
			no_operation.Add(StringResources.GetMessage(12605), Holder13.Create());
			no_operation.Add(StringResources.GetMessage(12577), SingletonHolder0602.Create());

			channel_specific.Add(StringResources.GetMessage(8558), SingletonHolder11.Create());
			channel_specific.Add(StringResources.GetMessage(12225), Holder118.CreateBasicExtractorFunction());
			channel_specific.Add(StringResources.GetMessage(8607), SelfHolder1162.Create());
			channel_specific.Add(StringResources.GetMessage(8614), InstanceHolder32.Create());
			channel_specific.Add(StringResources.GetMessage(8621), InstanceHolder846.Create());
			channel_specific.Add(StringResources.GetMessage(11872), InstanceHolder0284.Create());
			channel_specific.Add(StringResources.GetMessage(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
			channel_specific.Add(StringResources.GetMessage(12246), Holder89.CreateCleaningStopFunction());
			channel_specific.Add(StringResources.GetMessage(8670), InstanceHolder324.Create());
			channel_specific.Add(StringResources.GetMessage(8684), SingletonHolder0493.Create());
			channel_specific.Add(StringResources.GetMessage(8705), Kelp.Create());
			channel_specific.Add(StringResources.GetMessage(8579), SingletonHolder0472.Create());
			channel_specific.Add(StringResources.GetMessage(8761), SingletonHolder0924.Create());

			foreach (KeyValuePair<string, IInterpretableFunction> func in common_funcs)
			{
				// The looked-up index must already exist in the base result, otherwise the indexer
				// throws KeyNotFoundException.
				retval[EmbeddedDataReader.GetInt(58852)].Add(func.Key, func.Value);
			}
			foreach (KeyValuePair<string, IInterpretableFunction> func in no_operation)
			{
				retval[EmbeddedDataReader.GetInt(58856)].Add(func.Key, func.Value);
			}
			// The loop bound is inclusive, so _NbChannel itself gets the entries. If _NbChannel is
			// below the embedded start value, no channel receives channel_specific functions.
			for (var i = EmbeddedDataReader.GetInt(58860); i <= _NbChannel; i = i + EmbeddedDataReader.GetInt(58864))
			{
				// Each function object was created once above, so every channel's dictionary
				// references the same instance rather than its own.
				foreach (KeyValuePair<string, IInterpretableFunction> func in channel_specific)
				{
					retval[i].Add(func.Key, func.Value);
				}
			}

			// The result carries the base entries plus the three groups added here.
			return retval;
		}

        /// <summary>
        /// Get Functions for the language specific
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(
            int _NbChannel)
        {
            // This extends the base auxiliary table in place, following the same pattern as the
            // main table, with its own set of embedded indices.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> retval =
                base.GetLanguageSpecificGAuxFunctions(_NbChannel);

            Dictionary<string, IInterpretableFunction> common_funcs = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> no_operation = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> channel_specific = new Dictionary<string, IInterpretableFunction>();

            // Only channel-specific auxiliary entries are defined; common_funcs and no_operation
            // stay empty, so their two loops below add nothing.
            channel_specific.Add(StringResources.GetMessage(8392), SingletonHolder0184.Create());
            channel_specific.Add(StringResources.GetMessage(8397), SingletonHolder0025.Create());

            foreach (KeyValuePair<string, IInterpretableFunction> func in common_funcs)
            {
                // This never runs while common_funcs is empty, so the embedded index is not looked
                // up and need not exist in the base result.
                retval[EmbeddedDataReader.GetInt(58868)].Add(func.Key, func.Value);
            }
            foreach (KeyValuePair<string, IInterpretableFunction> func in no_operation)
            {
                retval[EmbeddedDataReader.GetInt(58872)].Add(func.Key, func.Value);
            }
            for (var i = EmbeddedDataReader.GetInt(58876); i <= _NbChannel; i = i + EmbeddedDataReader.GetInt(58880))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> func in channel_specific)
                {
                    // Inner values are typed as IDictionary, so the pair is added through
                    // ICollection<KeyValuePair>. That behaves like Add(key, value) and likewise
                    // throws on a duplicate key.
                    retval[i].Add(func);
                }
            }

            // The returned table holds the base auxiliary functions plus the two channel-specific
            // entries in each looped channel.
            return retval;
        }
    }
}
