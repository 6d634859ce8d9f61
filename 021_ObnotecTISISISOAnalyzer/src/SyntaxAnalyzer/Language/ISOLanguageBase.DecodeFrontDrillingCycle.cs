/*
 * Fills a front drilling cycle object from parsed code elements grouped by key, then supplies
 * defaults afterwards. Each dictionary entry whose key passes a length test is routed by one
 * character of the key to a setter, which receives the first element of that entry's list
 * converted to double or int. BothHolder63.SetFlag then marks that same element. A second pass
 * runs after the loop, so everything the loop wrote is in place before it reads the object; each
 * check that fails assigns a default built from a string resource.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Singletons;
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
	public abstract partial class ISOLanguageBase : ILanguage
	{
		/// <summary>
		/// _Function must be a FrontDrillingCycle, or the cast below throws InvalidCastException.
		/// Keys that match no branch are ignored without error.
		/// </summary>
		public void DecodeFrontDrillingCycle(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
		{
			FrontDrillingCycle m = (FrontDrillingCycle)_Function;
			// Walking the enumerator by hand inside try/finally has the same effect as foreach:
			// the enumerator is disposed even when a setter or parameter conversion throws partway
			// through.
			IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> enumerator = _SyntaxCodeElements.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair = enumerator.Current;
					string text = keyValuePair.Key;
					// Null keys and keys whose length differs from the embedded value are skipped
					// before any character is indexed.
					if (text == null || text.Length != EmbeddedDataReader.ReadInt32(20432))
					{
						continue;
					}
					char c = text[EmbeddedDataReader.ReadInt32(20436)];
					// Characters at or below the embedded threshold can only reach the two
					// branches in this block. Larger characters go to two equality checks and then
					// to the offset switch.
					if (c <= EmbeddedDataReader.ReadInt32(20440))
					{
						if (c == EmbeddedDataReader.ReadInt32(20444))
						{
							// First() throws InvalidOperationException on an empty list, and any
							// elements after the first are never read.
							SetFunctionXCoordinate.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
							// Each branch flags exactly the element it consumed, using an embedded
							// value that differs per branch.
							BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20472) != 0);
						}
						else if (c == EmbeddedDataReader.ReadInt32(20448))
						{
							InstanceHolder203.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
							BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20484) != 0);
						}
						continue;
					}
					if (c == EmbeddedDataReader.ReadInt32(20452))
					{
						Settings.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20476) != 0);
						continue;
					}
					if (c == EmbeddedDataReader.ReadInt32(20456))
					{
						SingletonHolder0782.Set(m, this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20504) != 0);
						continue;
					}
					// Dispatch is by the character's offset from an embedded base. For example, a
					// character eight above the base lands in case 8 and sets InstanceHolder124
					// from a double. Offsets 3, 4, 6, 9 and anything negative or above 10 match no
					// case, so the key is dropped.
					switch (c - EmbeddedDataReader.ReadInt32(20460))
					{
					case 8:
						InstanceHolder124.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20464) != 0);
						break;
					case 5:
						EventRelay.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20468) != 0);
						break;
					case 10:
						Sentinel44.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20480) != 0);
						break;
					case 7:
						SingletonHolder0443.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20488) != 0);
						break;
					case 2:
						InstanceHolder0976.Set(m, this.GetFunctionParameter<double>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20492) != 0);
						break;
					case 0:
						// Like the branch at offset 1 and the SingletonHolder0782 branch, this
						// converts the parameter as int rather than double.
						StaticHolder0342.Set(m, this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20496) != 0);
						break;
					case 1:
						InstanceHolder071.Set(m, this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First<SyntaxAnalyserCodeElement>())));
						BothHolder63.SetFlag(keyValuePair.Value.First<SyntaxAnalyserCodeElement>(), EmbeddedDataReader.ReadInt32(20500) != 0);
						break;
					}
				}
			}
			finally
			{
				if (enumerator != null)
				{
					enumerator.Dispose();
				}
			}
			// Each default is applied only when SelfHolder0052.Negate returns false for that
			// getter's result. The getter read is a different member from the setter that receives
			// the default.
			if (!SelfHolder0052.Negate(SingletonHolder0764.Get(m)))
			{
				InstanceHolder124.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2879)));
			}
			if (!SelfHolder0052.Negate(Holder80.Get(m)))
			{
				EventRelay.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8329)));
			}
			if (!SelfHolder0052.Negate(Walnut.Get(m)))
			{
				SetFunctionXCoordinate.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(2876)));
			}
			if (!SelfHolder0052.Negate(StaticHolder095.Get(m)))
			{
				Settings.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9074)));
			}
			if (!SelfHolder0052.Negate(OutputHolder.Get(m)))
			{
				SingletonHolder0443.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8335)));
			}
			if (!SelfHolder0052.Negate(Holder22.Get(m)))
			{
				Sentinel44.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(3165)));
			}
			if (!SelfHolder0052.Negate(InstanceHolder096.Get(m)))
			{
				InstanceHolder203.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(8338)));
			}
			if (!SelfHolder0052.Negate(InstanceHolder0532.Get(m)))
			{
				InstanceHolder0976.Set(m, InstanceHolder0745.CreateDefaultValue(StringResources.ReadString(9101)));
			}
			if (!SelfHolder0052.Negate(HasIntegerCountParameter.Get(m)))
			{
				// The last three defaults go to the setters that took int parameters in the loop.
				// They use InstanceHolder0774.CreateDefaultToolSet instead of
				// InstanceHolder0745.CreateDefaultValue.
				StaticHolder0342.Set(m, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9614)));
			}
			if (!SelfHolder0052.Negate(Bayou.Get(m)))
			{
				InstanceHolder071.Set(m, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9098)));
			}
			if (!SelfHolder0052.Negate(InstanceHolder0794.Get(m)))
			{
				SingletonHolder0782.Set(m, InstanceHolder0774.CreateDefaultToolSet(StringResources.ReadString(9083)));
			}
		}
	}
}
