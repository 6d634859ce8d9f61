/*
 * Extends the base dialect's table of G main functions with entries for this language family. The
 * base table is fetched first, and new entries are then added to it in place. Some entries go into
 * one fixed group, and others are copied into every channel in a range bounded by _NbChannel.
 * Because Dictionary.Add is used throughout, a key that the base table already holds makes the
 * call throw instead of overriding that entry.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    using Functions;
    using Singletons;
    using System.Collections.Generic;

    /// <summary>
    /// Classe de base des langages CNC
    /// </summary>
    /// <seealso cref="Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.ISOFanucTypeC" />
    public abstract partial class TMCISOLanguageBase : ISOFanucTypeC
    {
        /// <summary>
        /// 	Retourne les fonctions spécifiques au langage ISO du langage à analyser.
        /// </summary>
        protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
        {
            // The returned table is keyed by group or channel number and is extended in place. The
            // additions below expect the keys they index to already exist here.
            Dictionary<int, Dictionary<string, IInterpretableFunction>> functionISOGroups = base.GetLanguageSpecificGMainFunctions(_NbChannel);

            // Entries are first gathered into local dictionaries so that each group's set is built
            // once and then merged by the loops that follow.
            Dictionary<string, IInterpretableFunction> matchingFct, matchingFctNoCxChecking, matchingFctCh_0AndAbove;

            matchingFct = new Dictionary<string, IInterpretableFunction>();
            matchingFctNoCxChecking = new Dictionary<string, IInterpretableFunction>();
            matchingFctCh_0AndAbove = new Dictionary<string, IInterpretableFunction>();

            // Each key is a string read from the resource table and each value comes from a Create
            // factory. A key repeated within one dictionary makes Add throw before any merge
            // happens.
            matchingFct.Add(StringResources.ReadString(11851), ProxyHolder.Create());
            matchingFct.Add(StringResources.ReadString(11858), InstanceHolder039.Create());
            matchingFct.Add(StringResources.ReadString(11865), SelfHolder096.Create());
            // Entries placed in this dictionary are not tied to one group. The channel loop adds
            // them to every channel's table.
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8558), SingletonHolder11.Create());
            matchingFct.Add(StringResources.ReadString(8457), Sentinel60.Create());
            matchingFct.Add(StringResources.ReadString(8464), InstanceHolder686.Create());
            matchingFct.Add(StringResources.ReadString(8471), AxisFunctionFactory.Create());
            matchingFct.Add(StringResources.ReadString(8478), SingletonHolder0045.Create());
            matchingFct.Add(StringResources.ReadString(8499), Fennel.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(11872), InstanceHolder0284.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8579), SingletonHolder0472.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(11879), FunctionHolder1.Create());
            matchingFct.Add(StringResources.ReadString(8600), SelfHolder114.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8607), SelfHolder1162.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8614), InstanceHolder32.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8621), InstanceHolder846.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8670), InstanceHolder324.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8677), InstanceHolder812.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8684), SingletonHolder0493.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8691), InstanceHolder0416.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8698), FilterHolder.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8705), Kelp.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8712), Sentinel117.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8719), SelfHolder1102.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8726), SingletonHolder0682.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8733), SingletonHolder0722.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8740), FunctionHolder2.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8747), FunctionHolder3.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8754), SingletonHolder0034.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8761), InstanceHolder0375.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8586), SingletonHolder114.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8768), StaticHolder081.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8775), InstanceHolder24.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(8782), KeyRing.Create());
            matchingFctCh_0AndAbove.Add(StringResources.ReadString(11886), SelfHolder054.Create());

            // The whole first set goes into a single group, whose key is read from embedded data.
            foreach (KeyValuePair<string, IInterpretableFunction> interpretableFunction in matchingFct)
            {
                // The indexer throws if the base table lacks this group. Add throws if the base
                // table already defines the same key in it.
                functionISOGroups[EmbeddedDataReader.ReadInt32(21584)].Add(interpretableFunction.Key, interpretableFunction.Value);
            }

            foreach (KeyValuePair<string, IInterpretableFunction> interpretableFunction in matchingFctNoCxChecking)
            {
                functionISOGroups[EmbeddedDataReader.ReadInt32(21588)].Add(interpretableFunction.Key, interpretableFunction.Value);
            }

            // The start and the step are read from embedded data, and the upper bound includes
            // _NbChannel. For example, a start of 1, a step of 1 and a _NbChannel of 3 would fill
            // channels 1, 2 and 3. If the start is above _NbChannel, no channel is filled.
            for (int channel = EmbeddedDataReader.ReadInt32(21592); channel <= _NbChannel; channel += EmbeddedDataReader.ReadInt32(21596))
            {
                foreach (KeyValuePair<string, IInterpretableFunction> interpretableFunction in matchingFctCh_0AndAbove)
                {
                    // Every channel receives the same object that each factory returned once, so
                    // these functions are shared across channels rather than created per channel.
                    functionISOGroups[channel].Add(interpretableFunction.Key, interpretableFunction.Value);
                }
            }
            // The result is the same dictionary the base method returned, now holding the added
            // entries.
            return functionISOGroups;
        }
    }
}
