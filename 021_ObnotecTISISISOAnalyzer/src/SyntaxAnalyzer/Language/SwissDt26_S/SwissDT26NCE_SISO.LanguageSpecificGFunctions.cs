/*
 * Registers this controller dialect's G-code main and auxiliary functions per channel on top of
 * the ones the base class supplies. Each method takes the base per-channel maps, fills local maps
 * keyed by strings read from StringResources, and merges them into the result. Entries in the
 * first-channel map go into one channel slot and entries in the second-channel map into another;
 * those slots are read from EmbeddedDataReader. Entries in the repeated map go into every channel
 * the loop visits. The merge uses Add, so any key the base class already registered for that
 * channel throws instead of being replaced.
 */
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// Returns the base map with this dialect's main G functions added, indexed by channel
        /// number.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The base result must already hold a dictionary for every channel index used below;
            // otherwise the indexer throws KeyNotFoundException.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> res = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Entries are staged per target group first and merged afterwards, so each function
            // object is created once per group.
            Dictionary<string, IInterpretableFunction> firstChannelG = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> secondChannelG = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> repeatedChannelG = new Dictionary<string, IInterpretableFunction>();

            // Each key comes from a numbered string resource. Within one map, a repeated key makes
            // Add throw ArgumentException while the map is being built.
            firstChannelG.Add(StringResources.ReadString(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
            firstChannelG.Add(StringResources.ReadString(11851), ProxyHolder.Create());
            firstChannelG.Add(StringResources.ReadString(11858), InstanceHolder039.Create());
            firstChannelG.Add(StringResources.ReadString(11865), SelfHolder096.Create());
            firstChannelG.Add(StringResources.ReadString(12584), InstanceHolder923.Create());
            firstChannelG.Add(StringResources.ReadString(8450), InstanceHolder075.Create());
            firstChannelG.Add(StringResources.ReadString(8457), Sentinel60.Create());
            firstChannelG.Add(StringResources.ReadString(8464), InstanceHolder686.Create());
            firstChannelG.Add(StringResources.ReadString(8471), AxisFunctionFactory.Create());
            firstChannelG.Add(StringResources.ReadString(8478), SingletonHolder0045.Create());
            firstChannelG.Add(StringResources.ReadString(8492), PanelHolder.Create());
            firstChannelG.Add(StringResources.ReadString(8499), Fennel.Create());
            firstChannelG.Add(StringResources.ReadString(12591), InstanceHolder0863.Create());
            firstChannelG.Add(StringResources.ReadString(12598), InstanceHolder1135.Create());
            firstChannelG.Add(StringResources.ReadString(12605), InstanceHolder856.Create());
            firstChannelG.Add(StringResources.ReadString(12577), SingletonHolder0602.Create());

            // This map reuses some resource indices from the first channel. That is allowed
            // because the two maps are merged into different channel dictionaries.
            secondChannelG.Add(StringResources.ReadString(8450), InstanceHolder21.Create());
            secondChannelG.Add(StringResources.ReadString(12563), SelfHolder0132.Create());
            secondChannelG.Add(StringResources.ReadString(11900), JumpHolder.Create());
            secondChannelG.Add(StringResources.ReadString(11893), InstanceHolder93.CreateProbeFunction());
            secondChannelG.Add(StringResources.ReadString(12591), InstanceHolder1029.Create());
            secondChannelG.Add(StringResources.ReadString(12598), InstanceHolder0262.Create());
            secondChannelG.Add(StringResources.ReadString(12605), Holder13.Create());
            secondChannelG.Add(StringResources.ReadString(12577), SingletonHolder0602.Create());

            // Every function object here is created once and the same reference is added to each
            // visited channel, so all those channels share its state.
            repeatedChannelG.Add(StringResources.ReadString(8558), SingletonHolder11.Create());
            repeatedChannelG.Add(StringResources.ReadString(12225), Holder118.CreateBasicExtractorFunction());
            repeatedChannelG.Add(StringResources.ReadString(11872), InstanceHolder0284.Create());
            repeatedChannelG.Add(StringResources.ReadString(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
            repeatedChannelG.Add(StringResources.ReadString(8607), SelfHolder1162.Create());
            repeatedChannelG.Add(StringResources.ReadString(8614), InstanceHolder32.Create());
            repeatedChannelG.Add(StringResources.ReadString(8621), InstanceHolder846.Create());
            repeatedChannelG.Add(StringResources.ReadString(12246), Holder89.CreateCleaningStopFunction());
            repeatedChannelG.Add(StringResources.ReadString(8670), InstanceHolder324.Create());
            repeatedChannelG.Add(StringResources.ReadString(8684), SingletonHolder0493.Create());
            repeatedChannelG.Add(StringResources.ReadString(8705), Kelp.Create());
            repeatedChannelG.Add(StringResources.ReadString(8579), SingletonHolder0472.Create());
            repeatedChannelG.Add(StringResources.ReadString(8761), SingletonHolder0924.Create());

            // The target channel index is read from embedded data rather than written in the code.
            foreach (KeyValuePair<string, IInterpretableFunction> currKVP in firstChannelG)
                res[EmbeddedDataReader.ReadInt32(63728)].Add(currKVP.Key, currKVP.Value);
            foreach (KeyValuePair<string, IInterpretableFunction> currKVP in secondChannelG)
                res[EmbeddedDataReader.ReadInt32(63732)].Add(currKVP.Key, currKVP.Value);

            // Start and step come from embedded data, and the bound includes _NbChannel itself.
            // For example, with _NbChannel of 3, every index from the start value up to and
            // including 3 is visited at that step.
            for (int i = EmbeddedDataReader.ReadInt32(63736); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(63740))
            {
                // The repeated entries are added in their enumeration order, but each key lands in
                // its own channel dictionary, so that order does not affect lookups.
                foreach (KeyValuePair<string, IInterpretableFunction> currKVP in repeatedChannelG)
                    res[i].Add(currKVP.Key, currKVP.Value);
            }
            return res;
        }
        /// <summary>
        /// Builds the auxiliary G function table the same way as the main table, except that each
        /// channel's map is typed as IDictionary.
        /// </summary>
        protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
        {
            // The same precondition applies as for the main table: base must supply an entry for
            // each channel index the loops touch.
            Dictionary<int, IDictionary<string, IInterpretableFunction>> res = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
            Dictionary<string, IInterpretableFunction> firstChannelG = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> secondChannelG = new Dictionary<string, IInterpretableFunction>();
            Dictionary<string, IInterpretableFunction> repeatedChannelG = new Dictionary<string, IInterpretableFunction>();
            // These two functions are shared by reference across every channel the loop below
            // visits.
            repeatedChannelG.Add(StringResources.ReadString(8392), SingletonHolder0184.Create());
            repeatedChannelG.Add(StringResources.ReadString(8397), SingletonHolder0025.Create());
            foreach (KeyValuePair<string, IInterpretableFunction> currKVP in firstChannelG)
                res[EmbeddedDataReader.ReadInt32(63744)].Add(currKVP.Key, currKVP.Value);
            foreach (KeyValuePair<string, IInterpretableFunction> currKVP in secondChannelG)
                res[EmbeddedDataReader.ReadInt32(63748)].Add(currKVP.Key, currKVP.Value);
            for (int i = EmbeddedDataReader.ReadInt32(63752); i <= _NbChannel; i += EmbeddedDataReader.ReadInt32(63756))
            {
                // The pair is added through the ICollection<KeyValuePair> side of IDictionary
                // rather than by key and value. For a standard Dictionary this still throws
                // ArgumentException on a duplicate key.
                foreach (KeyValuePair<string, IInterpretableFunction> currKVP in repeatedChannelG)
                    res[i].Add(currKVP);
            }
            // The same result object that base returned is returned, now holding the added
            // entries.
            return res;
        }

    }
}
