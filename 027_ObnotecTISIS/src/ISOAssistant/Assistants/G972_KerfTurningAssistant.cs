/*
 * Decides which arguments of a G972 kerf turning function the assistant shows. The constructor
 * names and describes the function, gives the target_value argument a choice list of a blank
 * entry, G41 and G42, then runs the visibility pass. Each SetParameter or RemoveParameter call
 * reruns that pass after the base class applies the change, so visibility follows the arguments
 * currently present. The pass finds arguments by unique id in ListParameter and either forces each
 * one visible or shows it only when it is present.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	using ISOTextEditor;
	using System.Collections.Generic;
	using Obnotec.DNCLib;
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
	using System.Linq;
	using Obnotec.TISIS.Localization;
	using EnumUnit = Obnotec.DNCLib.EnumUnit;

	/// <summary>
	/// Class assistant for G972
	/// </summary>
	public class G972_KerfTurningAssistant : ISOAssistantBase
	{
		#region Constructor & Destructor

		/// <summary>
		///  Assistant Constructor
		/// </summary>
		/// <param name="_Function"></param>
		/// <param name="_ProgramEditor"></param>
		/// <param name="_Unit"></param>
		/// <param name="_FeedMode"></param>
		public G972_KerfTurningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
			: base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// The visibility pass runs last, once the target_value choices are in place.
			SetFunctionName();
			SetFunctionDescription(_Function, _ProgramEditor);
			SetFaceStraightening();
			DisplayParameters();
		}

		#endregion

		#region Public method

		/// <summary>
		/// Set a parameter
		/// </summary>
		/// <param name="_Parameter"> Parameter to update </param>
		/// <param name="_Value"> Value </param>
		/// <returns></returns>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			// The base result is passed back unchanged, and visibility is recomputed whether or
			// not the base call succeeded.
			bool result = base.SetParameter(_Parameter, _Value);
			DisplayParameters();
			return result;
		}

		/// <summary>
		/// Remove a parameter
		/// </summary>
		/// <param name="_Parameter"> Parameter to remove </param>
		/// <returns></returns>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			// Removing an argument can unhide its paired arguments, so the visibility pass runs
			// here as well.
			bool result = base.RemoveParameter(_Parameter);
			DisplayParameters();
			return result;
		}

		/// <summary>
		/// Sets the selectable side corrections.
		/// </summary>
		protected void SetFaceStraightening()
		{
			// Nothing happens when the function has no target_value argument.
			var parameter = ListParameter.FirstOrDefault(item => item.UniqueId == "target_value");
			if (parameter != null)
			{
				AssistantParameter parametre = parameter;

				// A blank first entry comes before the G41 left side and G42 right side entries.
				List<AssistantParameterValue> ThreatValueList = new List<AssistantParameterValue>();
				AssistantParameterValue Threat_NoCorrection = new AssistantParameterValue();
				Threat_NoCorrection.Description = "";
				Threat_NoCorrection.Value = "";
				ThreatValueList.Add(Threat_NoCorrection);
				AssistantParameterValue Threat_Left = new AssistantParameterValue();
				Threat_Left.Description = Strings.G972_KERF_LEFT_SIDE;
				Threat_Left.Value = "G41";
				ThreatValueList.Add(Threat_Left);
				AssistantParameterValue Threat_Right = new AssistantParameterValue();
				Threat_Right.Description = Strings.G972_KERF_RIGHT_SIDE;
				Threat_Right.Value = "G42";
				ThreatValueList.Add(Threat_Right);

				// Replaces whatever values list the argument held before.
				parametre.Values = ThreatValueList;
			}
		}

		/// <summary>
		/// Displays the parameters.
		/// </summary>
		protected void DisplayParameters()
		{
			// Each lookup gives null when the function lacks an argument with that id.
			AssistantParameter VisibilityIBThreat = ListParameter.FirstOrDefault(item => item.UniqueId == "IB_threat");
			AssistantParameter VisibilityRCSM = ListParameter.FirstOrDefault(item => item.UniqueId == "R_Chamfer_SM");
			AssistantParameter VisibilitySRRS = ListParameter.FirstOrDefault(item => item.UniqueId == "S_RR_S");
			AssistantParameter VisibilityEXIST = ListParameter.FirstOrDefault(item => item.UniqueId == "EXIST");
			AssistantParameter VisibilityEAIP = ListParameter.FirstOrDefault(item => item.UniqueId == "EA_IP");
			AssistantParameter VisibilityEA = ListParameter.FirstOrDefault(item => item.UniqueId == "EA");
			AssistantParameter VisibilityCRS = ListParameter.FirstOrDefault(item => item.UniqueId == "C_RS");
			AssistantParameter VisibilityTarget = ListParameter.FirstOrDefault(item => item.UniqueId == "target_value");
			AssistantParameter VisibilityBalancing = ListParameter.FirstOrDefault(item => item.UniqueId == "M_Blc");
			AssistantParameter VisibilityMSTN = ListParameter.FirstOrDefault(item => item.UniqueId == "M_STN");
			AssistantParameter VisibilityMRS = ListParameter.FirstOrDefault(item => item.UniqueId == "M_RS");
			AssistantParameter VisibilityALMT = ListParameter.FirstOrDefault(item => item.UniqueId == "ALMT");

			// With EA_IP present and G42 selected, EA and C_RS are both shown, and if one of them
			// is present the other then shows only if present. Example: EA present and C_RS absent
			// leaves EA visible and C_RS hidden.
			if (VisibilityEAIP != null && VisibilityEAIP.IsPresent && string.Equals(VisibilityEAIP.SelectedValue.Value, "G42"))
			{
				VisibilityEA.IsVisible = true;
				VisibilityCRS.IsVisible = true;
				if (VisibilityEA != null && VisibilityEA.IsPresent)
					DisplayArgumentOnlyIfPresent(VisibilityCRS);
				else if (VisibilityCRS != null && VisibilityCRS.IsPresent)
					DisplayArgumentOnlyIfPresent(VisibilityEA);
			}
			else
			{
				// In any other case, EA and C_RS each show only when present.
				DisplayArgumentOnlyIfPresent(VisibilityEA);
				DisplayArgumentOnlyIfPresent(VisibilityCRS);
			}

			// When G41 is chosen, ALMT and M_Blc are offered even if absent. For a blank or G42
			// choice, they show only when present.
			if (VisibilityTarget.SelectedValue.Value == "G41")
			{
				VisibilityALMT.IsVisible = true;
				VisibilityBalancing.IsVisible = true;
			}
			else
			{
				DisplayArgumentOnlyIfPresent(VisibilityALMT);
				DisplayArgumentOnlyIfPresent(VisibilityBalancing);
			}

			// A present S_RR_S opens M_STN, and a present EXIST opens M_RS in the same way.
			if (VisibilitySRRS != null && VisibilitySRRS.IsPresent)
				VisibilityMSTN.IsVisible = true;
			else
				DisplayArgumentOnlyIfPresent(VisibilityMSTN);

			if (VisibilityEXIST != null && VisibilityEXIST.IsPresent)
				VisibilityMRS.IsVisible = true;
			else
				DisplayArgumentOnlyIfPresent(VisibilityMRS);

			// IB_threat and R_Chamfer_SM are handled as a pair: while neither is present both
			// show, and once one is present the other shows only if present. Example: IB_threat
			// present and R_Chamfer_SM absent gives R_Chamfer_SM hidden and IB_threat visible.
			if (VisibilityIBThreat != null && VisibilityIBThreat.IsPresent)
				DisplayArgumentOnlyIfPresent(VisibilityRCSM);
			else
				VisibilityRCSM.IsVisible = true;

			if (VisibilityRCSM != null && VisibilityRCSM.IsPresent)
				DisplayArgumentOnlyIfPresent(VisibilityIBThreat);
			else
				VisibilityIBThreat.IsVisible = true;
		}
		/// <summary>
		/// Displays the argument only if present.
		/// </summary>
		/// <param name="Argument">The argument.</param>
		protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
		{
			// Visibility is rewritten on every call, so an argument shown earlier is hidden again
			// once it is no longer present.
			if (Argument != null && Argument.IsPresent)
				Argument.IsVisible = true;
			else
				Argument.IsVisible = false;

		}
		#endregion
	}
}
