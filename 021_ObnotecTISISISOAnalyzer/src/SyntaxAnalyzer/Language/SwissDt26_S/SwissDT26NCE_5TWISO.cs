/*
 * Extends the base Fanuc type A tables of G functions with extra entries, each keyed by a resource
 * string and backed by a newly created function object. Both overrides first take the base class's
 * per-channel dictionaries and then add to them in place. Some functions go only to one given
 * channel and the rest go to every channel in a range. The channel keys, the start of the range
 * and its step are all read from embedded data, and the upper bound is the channel count passed
 * in.
 */
using System.Collections.Generic;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
	public partial class SwissDT26NCE_5TWISO : ISOFanucTypeA
	{
		/// <summary>
		/// Returns the base map of channel to modal G functions with this language's entries added;
		/// the base result is changed in place and returned, not copied.
		/// </summary>
		protected override Dictionary<int, Dictionary<string, IInterpretableFunction>> GetLanguageSpecificGMainFunctions(int _NbChannel)
		{
			// on récupère les G main de la classe de base
			var bm = base.GetLanguageSpecificGMainFunctions(_NbChannel);
			// on construit les G supplémentaires pour chaque connaisseur
			var all = new Dictionary<string, IInterpretableFunction>();
			// ch1 and ch2 each hold entries for a single channel, and all holds entries for every
			// channel in the range; ch1 and ch2 may use the same key, since they go into different
			// channel dictionaries.
			var ch1 = new Dictionary<string, IInterpretableFunction>();
			var ch2 = new Dictionary<string, IInterpretableFunction>();
			// Dictionary.Add throws ArgumentException on a duplicate key, so each resource string
			// here must be distinct within its dictionary.
			ch1.Add(StringResources.ReadString(12211), CounterSpindleFunctionFactory.CreateCounterSpindleFunction());
			ch1.Add(StringResources.ReadString(11851), ProxyHolder.Create());
			ch1.Add(StringResources.ReadString(11858), InstanceHolder039.Create());
			ch1.Add(StringResources.ReadString(11865), SelfHolder096.Create());
			ch1.Add(StringResources.ReadString(12584), InstanceHolder923.Create());
			ch1.Add(StringResources.ReadString(8450), InstanceHolder075.Create());
			ch1.Add(StringResources.ReadString(8457), Sentinel60.Create());
			ch1.Add(StringResources.ReadString(8464), InstanceHolder686.Create());
			ch1.Add(StringResources.ReadString(8471), AxisFunctionFactory.Create());
			ch1.Add(StringResources.ReadString(8478), SingletonHolder0045.Create());
			ch1.Add(StringResources.ReadString(8492), PanelHolder.Create());
			ch1.Add(StringResources.ReadString(12747), MainHandler12.Create());
			ch1.Add(StringResources.ReadString(8499), Fennel.Create());
			ch1.Add(StringResources.ReadString(12591), InstanceHolder0863.Create());
			ch1.Add(StringResources.ReadString(12598), InstanceHolder1135.Create());
			ch1.Add(StringResources.ReadString(12605), InstanceHolder856.Create());
			ch1.Add(StringResources.ReadString(12577), SingletonHolder0602.Create());
			ch2.Add(StringResources.ReadString(8450), InstanceHolder21.Create());
			ch2.Add(StringResources.ReadString(12563), SelfHolder0132.Create());
			ch2.Add(StringResources.ReadString(11900), JumpHolder.Create());
			ch2.Add(StringResources.ReadString(11893), InstanceHolder93.CreateProbeFunction());
			ch2.Add(StringResources.ReadString(12591), InstanceHolder1029.Create());
			ch2.Add(StringResources.ReadString(12598), InstanceHolder0262.Create());
			ch2.Add(StringResources.ReadString(12605), Holder13.Create());
			ch2.Add(StringResources.ReadString(12577), SingletonHolder0602.Create());
			// Each Create call runs once, so the one object it returns is registered in every
			// channel the loop below visits.
			all.Add(StringResources.ReadString(8558), SingletonHolder11.Create());
			all.Add(StringResources.ReadString(12225), Holder118.CreateBasicExtractorFunction());
			all.Add(StringResources.ReadString(12232), CleaningBackSpindleFunctionFactory.CreateCleaningFunction());
			all.Add(StringResources.ReadString(8607), SelfHolder1162.Create());
			all.Add(StringResources.ReadString(8614), InstanceHolder32.Create());
			all.Add(StringResources.ReadString(8621), InstanceHolder846.Create());
			all.Add(StringResources.ReadString(11872), InstanceHolder0284.Create());
			all.Add(StringResources.ReadString(12246), Holder89.CreateCleaningStopFunction());
			all.Add(StringResources.ReadString(8670), InstanceHolder324.Create());
			all.Add(StringResources.ReadString(8684), SingletonHolder0493.Create());
			all.Add(StringResources.ReadString(8705), Kelp.Create());
			all.Add(StringResources.ReadString(8579), SingletonHolder0472.Create());
			all.Add(StringResources.ReadString(8761), SingletonHolder0924.Create());
			foreach (var kv in ch1)
			{
				// Indexing throws KeyNotFoundException if the base map has no dictionary for this
				// channel, and Add throws if the base class already defined the same key.
				bm[EmbeddedDataReader.ReadInt32(60732)].Add(kv.Key, kv.Value);
			}
			foreach (var kv in ch2)
			{
				bm[EmbeddedDataReader.ReadInt32(60736)].Add(kv.Key, kv.Value);
			}
			// The loop runs from the embedded start value up to _NbChannel inclusive, so if the
			// start is greater than the channel count, no channel gets these entries.
			for (int iCh = EmbeddedDataReader.ReadInt32(60740); iCh <= _NbChannel; iCh += EmbeddedDataReader.ReadInt32(60744))
			foreach (var kv in all)
			{
				bm[iCh].Add(kv.Key, kv.Value);
			}
			// The returned map is the same object the base call gave back.
			return bm;
		}

		/// <summary>
		/// Récupère les fonctions non modales
		/// </summary>
		/// <returns></returns>
		protected override Dictionary<int, IDictionary<string, IInterpretableFunction>> GetLanguageSpecificGAuxFunctions(int _NbChannel)
		{
			// on récupère les G non modales des classe de base
			var da = base.GetLanguageSpecificGAuxFunctions(_NbChannel);
			// on construit les G supplémentaires pour chaque connaisseur
			var all = new Dictionary<string, IInterpretableFunction>();
			var ch1 = new Dictionary<string, IInterpretableFunction>();
			var ch2 = new Dictionary<string, IInterpretableFunction>();
			// Only the all dictionary is filled here.
			all.Add(StringResources.ReadString(8392), SingletonHolder0184.Create());
			all.Add(StringResources.ReadString(8397), SingletonHolder0025.Create());
			foreach (var kv in ch1)
			{
				da[EmbeddedDataReader.ReadInt32(60748)].Add(kv.Key, kv.Value);
			}
			foreach (var kv in ch2)
			{
				da[EmbeddedDataReader.ReadInt32(60752)].Add(kv.Key, kv.Value);
			}
			foreach (var kv in all)
			for (int iCh = EmbeddedDataReader.ReadInt32(60756); iCh <= _NbChannel; iCh += EmbeddedDataReader.ReadInt32(60760)) da[iCh].Add(kv);
			return da;
		}
	}
}
