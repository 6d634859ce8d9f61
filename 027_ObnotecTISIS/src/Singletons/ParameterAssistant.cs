/*
 * Builds the value lists for up to five named parameters of an ISO assistant and refreshes two of
 * those parameters after every change. Each Fill method finds one parameter in the collection from
 * ParameterCollectionProvider by comparing CalmCobble.Apply of each entry with a resource string
 * through InstanceHolder1182. When that parameter exists, the method hands it a list of
 * AssistantParameterValue objects through SingletonHolder08519. The constructor runs all five
 * fills, then SingletonHolder0072, and only then UpdateParameterStates. SetParameter and
 * RemoveParameter pass their work to the base delegates and then call UpdateParameterStates again.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant;

namespace Singletons
{
	/// <summary>
	/// Extends ISOAssistantBase. The shown code adds no fields; all state is reached through the
	/// base class and the delegate holders.
	/// </summary>
	internal class ParameterAssistant : ISOAssistantBase
	{
		/// <summary>
		/// The base constructor has already run when the body starts, so the parameter collection
		/// the fills search is available. The value lists are filled before SingletonHolder0072
		/// receives the function and editor.
		/// </summary>
		public ParameterAssistant(IFunction _CurrentMovementFunction, ProgramEditor _Editor, EnumUnit _EnumUnit, EnumFeedMode _FeedMode) : base(_CurrentMovementFunction, _Editor, _EnumUnit, _FeedMode)
		{
			this.FillThirdParameterValues();
			this.FillFourthParameterValues();
			this.FillFifthParameterValues();
			this.FillSixthParameterValues();
			this.FillSeventhParameterValues();
			SingletonHolder0072.Invoke(this, _CurrentMovementFunction, _Editor);
			// Runs last so the two state flags are applied after the value lists and the
			// SingletonHolder0072 step are in place.
			this.UpdateParameterStates();
		}

		/// <summary>
		/// Returns the result of InstanceHolder223 unchanged. The state refresh runs whether that
		/// result is true or false.
		/// </summary>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			bool result = InstanceHolder223.Invoke(this, _Parameter, _Value);
			this.UpdateParameterStates();
			return result;
		}

		/// <summary>
		/// Works like SetParameter: SelfHolder059 gives the result, and the states are refreshed
		/// after every call.
		/// </summary>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			bool result = SelfHolder059.Invoke(this, _Parameter);
			this.UpdateParameterStates();
			return result;
		}

		/// <summary>
		/// Uses the same name matching as the Fill methods. The first key is the one
		/// FillThirdParameterValues searches for, so both methods act on the same parameter.
		/// </summary>
		private void UpdateParameterStates()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131739)));
			AssistantParameter assistantParameter2 = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131776)));
			// Each flag is true only when the int32 that ResourceReader reads at its offset is not
			// zero. The two parameters use two different offsets.
			Sentinel1363.Apply(assistantParameter, ResourceReader.ReadInt32(30012) != 0);
			Sentinel1363.Apply(assistantParameter2, ResourceReader.ReadInt32(30016) != 0);
		}

		/// <summary>
		/// FirstOrDefault gives null when no parameter matches. In that case nothing is built and
		/// the parameter collection stays unchanged.
		/// </summary>
		private void FillThirdParameterValues()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131739)));
			if (assistantParameter != null)
			{
				AssistantParameter obj = assistantParameter;
				// The new list from ProbeMarker is passed to InstanceHolder0783 three times, each
				// time with a value from InstanceHolder0786. Only the second and third values get
				// text.
				List<AssistantParameterValue> list = ProbeMarker.Invoke();
				// The first value is passed on without any strings set on it.
				InstanceHolder0783.Apply(list, InstanceHolder0786.Invoke());
				List<AssistantParameterValue> list2 = list;
				// Each of the two labelled values gets one string through SingletonHolder01121 and
				// a second through SingletonHolder10325. The same pair of resource keys is used in
				// every Fill method except the seventh.
				AssistantParameterValue y = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y, StringResources.ReadInternedString(69694));
				SingletonHolder10325.Apply(y, StringResources.ReadInternedString(68743));
				InstanceHolder0783.Apply(list2, y);
				List<AssistantParameterValue> list3 = list;
				AssistantParameterValue y2 = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y2, StringResources.ReadInternedString(69635));
				SingletonHolder10325.Apply(y2, StringResources.ReadInternedString(68746));
				InstanceHolder0783.Apply(list3, y2);
				// The finished list is handed to the matched parameter only after all three values
				// have been passed in.
				SingletonHolder08519.Apply(obj, list);
			}
		}

		/// <summary>
		/// Same steps as FillThirdParameterValues with the same two string pairs. Only the key used
		/// to find the parameter differs.
		/// </summary>
		private void FillFourthParameterValues()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131807)));
			if (assistantParameter != null)
			{
				AssistantParameter obj = assistantParameter;
				List<AssistantParameterValue> list = ProbeMarker.Invoke();
				InstanceHolder0783.Apply(list, InstanceHolder0786.Invoke());
				List<AssistantParameterValue> list2 = list;
				AssistantParameterValue y = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y, StringResources.ReadInternedString(69694));
				SingletonHolder10325.Apply(y, StringResources.ReadInternedString(68743));
				InstanceHolder0783.Apply(list2, y);
				List<AssistantParameterValue> list3 = list;
				AssistantParameterValue y2 = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y2, StringResources.ReadInternedString(69635));
				SingletonHolder10325.Apply(y2, StringResources.ReadInternedString(68746));
				InstanceHolder0783.Apply(list3, y2);
				SingletonHolder08519.Apply(obj, list);
			}
		}

		/// <summary>
		/// Same steps and value strings as the third and fourth fills, for the parameter found with
		/// another key.
		/// </summary>
		private void FillFifthParameterValues()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131842)));
			if (assistantParameter != null)
			{
				AssistantParameter obj = assistantParameter;
				List<AssistantParameterValue> list = ProbeMarker.Invoke();
				InstanceHolder0783.Apply(list, InstanceHolder0786.Invoke());
				List<AssistantParameterValue> list2 = list;
				AssistantParameterValue y = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y, StringResources.ReadInternedString(69694));
				SingletonHolder10325.Apply(y, StringResources.ReadInternedString(68743));
				InstanceHolder0783.Apply(list2, y);
				List<AssistantParameterValue> list3 = list;
				AssistantParameterValue y2 = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y2, StringResources.ReadInternedString(69635));
				SingletonHolder10325.Apply(y2, StringResources.ReadInternedString(68746));
				InstanceHolder0783.Apply(list3, y2);
				SingletonHolder08519.Apply(obj, list);
			}
		}

		/// <summary>
		/// Same steps and value strings as the third through fifth fills, for the parameter found
		/// with another key.
		/// </summary>
		private void FillSixthParameterValues()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131869)));
			if (assistantParameter != null)
			{
				AssistantParameter obj = assistantParameter;
				List<AssistantParameterValue> list = ProbeMarker.Invoke();
				InstanceHolder0783.Apply(list, InstanceHolder0786.Invoke());
				List<AssistantParameterValue> list2 = list;
				AssistantParameterValue y = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y, StringResources.ReadInternedString(69694));
				SingletonHolder10325.Apply(y, StringResources.ReadInternedString(68743));
				InstanceHolder0783.Apply(list2, y);
				List<AssistantParameterValue> list3 = list;
				AssistantParameterValue y2 = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y2, StringResources.ReadInternedString(69635));
				SingletonHolder10325.Apply(y2, StringResources.ReadInternedString(68746));
				InstanceHolder0783.Apply(list3, y2);
				SingletonHolder08519.Apply(obj, list);
			}
		}

		/// <summary>
		/// Follows the same three-value layout as the other fills. Its two labelled values take
		/// strings from other resource keys, so this parameter's choices differ from the other
		/// four.
		/// </summary>
		private void FillSeventhParameterValues()
		{
			AssistantParameter assistantParameter = ParameterCollectionProvider.Invoke(this).FirstOrDefault((AssistantParameter x) => InstanceHolder1182.Invoke(CalmCobble.Apply(x), StringResources.ReadInternedString(131888)));
			if (assistantParameter != null)
			{
				AssistantParameter obj = assistantParameter;
				List<AssistantParameterValue> list = ProbeMarker.Invoke();
				InstanceHolder0783.Apply(list, InstanceHolder0786.Invoke());
				List<AssistantParameterValue> list2 = list;
				AssistantParameterValue y = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y, StringResources.ReadInternedString(70169));
				SingletonHolder10325.Apply(y, StringResources.ReadInternedString(70238));
				InstanceHolder0783.Apply(list2, y);
				List<AssistantParameterValue> list3 = list;
				AssistantParameterValue y2 = InstanceHolder0786.Invoke();
				SingletonHolder01121.Apply(y2, StringResources.ReadInternedString(70245));
				SingletonHolder10325.Apply(y2, StringResources.ReadInternedString(70314));
				InstanceHolder0783.Apply(list3, y2);
				// As in the other fills, SingletonHolder08519 receives the parameter together with
				// the list.
				SingletonHolder08519.Apply(obj, list);
			}
		}
	}
}
