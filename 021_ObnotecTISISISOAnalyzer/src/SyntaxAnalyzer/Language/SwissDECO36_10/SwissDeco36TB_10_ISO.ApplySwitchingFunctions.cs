/*
 * Copies the arguments of an axis-switching macro call onto a synchronized axis-switching function
 * object, then fills in defaults. Each argument whose key matches one of seven message strings is
 * read as an integer parameter and stored on the function, and its first code element gets a flag
 * read from embedded data. After all arguments are handled, seven separate checks on the function
 * can overwrite slots with default values built from those same keys.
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
		#region Axis switching macro functions

		private void ApplySwitchingFunctions(IInterpretableFunction Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> Arguments, ProgramContext Context)
		{
			// The cast throws if the caller passes any other function type, so this method only
			// suits axis-switching synchronized functions.
			AxisSwitchingSynchronizedBase thisFunction = (AxisSwitchingSynchronizedBase)Function;
			// Keys that match none of the seven strings are skipped without error. Only the first
			// element of each argument list is used, and First() throws if a matched list is
			// empty.
			foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> item in Arguments)
			{
				if (item.Key == StringResources.GetMessage(2879))
				{
					// The element is wrapped and converted to int under its own key. Then the same
					// element gets a flag that is true when the embedded integer is non-zero.
					SingletonHolder0952.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76372) != 0);
				}
				else if (item.Key == StringResources.GetMessage(2873))
				{
					StaticHolder116.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76376) != 0);
				}
				else if (item.Key == StringResources.GetMessage(3165))
				{
					SelfHolder050.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76380) != 0);
				}
				else if (item.Key == StringResources.GetMessage(4852))
				{
					InstanceHolder1045.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76384) != 0);
				}
				else if (item.Key == StringResources.GetMessage(4855))
				{
					IconSet.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76388) != 0);
				}
				else if (item.Key == StringResources.GetMessage(2876))
				{
					NodeHolder.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76392) != 0);
				}
				else if (item.Key == StringResources.GetMessage(9098))
				{
					AxisSwitchAction9098.Set(thisFunction, GetFunctionParameter<int>(item.Key, ParameterValueWrapper.Wrap(item.Value.First())));
					BothHolder63.SetFlag(item.Value.First(), EmbeddedDataReader.GetInt(76396) != 0);
				}
			}

			// This step runs after the loop, so a default here replaces a value set from an
			// argument. Each line reads a different holder and writes the slot that the matching
			// branch above fills. The default is built from that branch's key string.
			if (!SelfHolder0052.Negate(InstanceHolder0926.Get(thisFunction))) SingletonHolder0952.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2879)));
			if (!SelfHolder0052.Negate(SingletonHolder0905.Get(thisFunction))) StaticHolder116.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2873)));
			if (!SelfHolder0052.Negate(AxisSwitchingGuardTwo.Get(thisFunction))) SelfHolder050.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(3165)));
			if (!SelfHolder0052.Negate(BothHolder61.Get(thisFunction))) InstanceHolder1045.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4852)));
			if (!SelfHolder0052.Negate(InstanceHolder0263.Get(thisFunction))) IconSet.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(4855)));
			if (!SelfHolder0052.Negate(SelfHolder097.Get(thisFunction))) NodeHolder.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(2876)));
			if (!SelfHolder0052.Negate(InstanceHolder0595.Get(thisFunction))) AxisSwitchAction9098.Set(thisFunction, InstanceHolder0774.CreateDefaultToolSet(StringResources.GetMessage(9098)));
		}

		#endregion Axis switching macro functions
	}
}
