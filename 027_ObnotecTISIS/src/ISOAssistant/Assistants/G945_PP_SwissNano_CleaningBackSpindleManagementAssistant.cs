using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	/// Assistant specific to G945.
	/// </summary>
	public class G945_PP_SwissNano_CleaningBackSpindleManagementAssistant : ISOAssistantBase
	{
		#region Constructor

		/// <summary>
		/// Constructor of the assistant base.
		/// </summary>
		/// <param name="_Function">Function object related to the assistant</param>
		/// <param name="_ProgramEditor">ProgramEditor object</param>
		/// <param name="_Unit">Unit used for the assistant</param>
		/// <param name="_FeedMode">Feed mode used for the assistant</param>
		public G945_PP_SwissNano_CleaningBackSpindleManagementAssistant(
			IFunction _Function, ProgramEditor _ProgramEditor,
			EnumUnit _Unit,
			EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// Cleaning type values
			SetCleaningType();
			// Cleaning action values
			SetActionForCleaning();
			// Specific parameters
			AddTypeParameters(_Function, _ProgramEditor);
			// Display update
			DisplayParameters();
		}

		/// <summary>
		/// Assigning a parameter with the given value
		/// </summary>
		/// <param name="_Parameter"></param>
		/// <param name="_Value"></param>
		/// <returns></returns>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			// Visibility is recomputed after every change so dependent parameters follow the
			// current values; the base result is returned unchanged.
			bool ret = base.SetParameter(_Parameter, _Value);
			// Display update
			DisplayParameters();
			return ret;
		}

		/// <summary>
		/// Remove the given parameter
		/// </summary>
		/// <param name="_Parameter"></param>
		/// <returns></returns>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			// Removing a value can hide dependents, so the display is refreshed here as well.
			bool ret = base.RemoveParameter(_Parameter);
			// Display update
			DisplayParameters();
			return ret;
		}

		#endregion


		#region Assistant's general methods

		/// <summary>
		/// Setting up the assistant's cleaning type
		/// </summary>
		protected void SetCleaningType()
		{
			// Parameters are matched by code; only the first match gets the value list, and
			// nothing happens if the function has no such parameter.
			AssistantParameter ArgumentBackType = AssistantParameters.FirstOrDefault(Parameter => string.Equals(Parameter.Code, "cleaning_type"));

			// If it's defined, we fill in its values
			if (ArgumentBackType != null)
			{
				// For each argument we fill in its possible values
				List<AssistantParameterValue> lstBackTypeValues = new List<AssistantParameterValue>();

				// Roughing
				AssistantParameterValue XRoughing = new AssistantParameterValue();
				XRoughing.Description = "Roughing";
				// The value, not the description, is what the parameter holds, so these codes must
				// stay as they are.
				XRoughing.Value = "2";
				lstBackTypeValues.Add(XRoughing);

				// Finishing
				AssistantParameterValue XFinishing = new AssistantParameterValue();
				XFinishing.Description = "Finishing";
				XFinishing.Value = "3";
				lstBackTypeValues.Add(XFinishing);

				// The list is built in full before being attached, so the parameter's values
				// appear in this order.
				ArgumentBackType.AssociateAssistantParameterValuesCollection(lstBackTypeValues);
			}
		}

		/// <summary>
		/// Setting up the assistant's cleaning action
		/// </summary>
		protected void SetActionForCleaning()
		{
			AssistantParameter ArgumentBackAction = AssistantParameters.FirstOrDefault(Parameter => string.Equals(Parameter.Code, "start_action"));

			// If it's defined, we fill in its values
			if (ArgumentBackAction != null)
			{
				// For each argument we fill in its possible values
				List<AssistantParameterValue> lstBackActionValues = new List<AssistantParameterValue>();

				// Start chip retraction
				AssistantParameterValue XStartChipRetraction = new AssistantParameterValue();
				XStartChipRetraction.Description = "Start chip retraction";
				// Values run from "1" to "3"; DisplayParameters tests for "3", so renumbering
				// changes which action shows the end position option.
				XStartChipRetraction.Value = "1";
				lstBackActionValues.Add(XStartChipRetraction);

				// Start rod extraction
				AssistantParameterValue XStartRodExtraction = new AssistantParameterValue();
				XStartRodExtraction.Description = "Start rod extraction";
				XStartRodExtraction.Value = "2";
				lstBackActionValues.Add(XStartRodExtraction);

				// Start parts extraction
				AssistantParameterValue XStartPartsExtraction = new AssistantParameterValue();
				XStartPartsExtraction.Description = "Start parts extraction";
				XStartPartsExtraction.Value = "3";
				lstBackActionValues.Add(XStartPartsExtraction);

				ArgumentBackAction.AssociateAssistantParameterValuesCollection(lstBackActionValues);
			}
		}

		#endregion


		#region Display handling

		/// <summary>
		/// Displays management
		/// </summary>
		protected void DisplayParameters()
		{
			// Argument's acquisition
			AssistantParameter XArgcleaning_type = AssistantParameters.FirstOrDefault(Parameter => string.Equals(Parameter.Code, "cleaning_type"));
			AssistantParameter XArgcleaning_start_action = AssistantParameters.FirstOrDefault(Parameter => string.Equals(Parameter.Code, "start_action"));
			AssistantParameter XArgEnd_cleaning_pos_option = AssistantParameters.FirstOrDefault(Parameter => String.Equals(Parameter.Code, "end_cleaning_pos_option"));

			// Argument's display
			if (XArgcleaning_type != null)
			{
				XArgcleaning_type.IsUsed = true;
			}

			// Without a cleaning type, the start action is shown only when it already has a value.
			if (XArgcleaning_start_action != null && XArgcleaning_start_action.IsDefined)
			{
				XArgcleaning_start_action.IsUsed = true;
			}
			else if (XArgcleaning_start_action != null)
			{
				XArgcleaning_start_action.IsUsed = false;
			}

			// This first sets the end position option by its own defined state; the block below
			// may then force it visible, so the order matters.
			DisplayArgumentOnlyIfPresent(XArgEnd_cleaning_pos_option);
			
			if (XArgcleaning_type != null && XArgcleaning_start_action != null)
			{
				if (XArgcleaning_type.IsDefined)
				{
					// Once a cleaning type is defined, the start action is shown even if it is not
					// itself defined, overriding the choice made just above, so this block must
					// stay after it.
					XArgcleaning_start_action.IsUsed = true;
					// The end position option is forced visible only for the start action whose
					// value is "3" (parts extraction); the comparison is on the value's string
					// form.
					if (XArgEnd_cleaning_pos_option != null && string.Equals(XArgcleaning_start_action.Value.ToString(), "3"))
					{
						XArgEnd_cleaning_pos_option.IsUsed = true;
					}
				}
			}
		}

		/// <summary>
		/// Displays only arguments that are defined
		/// </summary>
		/// <param name="Argument">Argument</param>
		protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
		{
			// A parameter missing from the function definition is left untouched.
			if (null != Argument)
			{
				if (Argument.IsDefined)
				{
					Argument.IsUsed = true;
				}
				else
				{
					Argument.IsUsed = false;
				}
			}
		}

		#endregion
	}
}
