using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Variables;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	/// Represents the InitializeTurboVariables assistant.
	/// </summary>
	internal class InitializeTurboVariablesAssistant : ISOAssistantBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="_Function">Function</param>
		/// <param name="_ProgramEditor">Program Editor</param>
		/// <param name="_Unit">Unit</param>
		/// <param name="_FeedMode">Feed Mode</param>
		public InitializeTurboVariablesAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// Allowed values must be set before InitializeValue so the values read from the
			// function can be matched against them.
			SetPartFeedAndCutting();
			SetCuttingToolBroken();
			SetHighSpeedMode();
			SetBoostMode();
			SetSynchronousType();
			 
			InitializeValue(_Function, _ProgramEditor);
			// Runs after initialization so visibility reflects the value loaded from the function.
			DisplayParameter();
		}

		/// <summary>
		/// Set a parameter on the assistant. Called when the assistant has been validated. The value will be evalutate to determine if it is a mathematical formula.
		/// </summary>
		/// <param name="_Parameter">Paramater to set</param>
		/// <param name="_Value">Value</param>
		/// <returns>True if the paramater has been set</returns>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			bool result = base.SetParameter(_Parameter, _Value);
			// Visibility is recomputed after every set because MinimalDiameter depends on
			// PartFeedAndCutting.
			DisplayParameter();
			return result;
		}

		/// <summary>
		/// Remove a paramater on the assistant.
		/// </summary>
		/// <param name="_Parameter">Paramater to remove</param>
		/// <returns>True if the paramater has been removed</returns>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			bool result = base.RemoveParameter(_Parameter);
			// Removing PartFeedAndCutting clears its value, which hides MinimalDiameter again.
			DisplayParameter();
			return result;
		}

		private void DisplayParameter()
		{
			AssistantParameter paramPartFeedAndCutting = Parameters.FirstOrDefault(_P => _P.Name == "PartFeedAndCutting");
			AssistantParameter paramMinimalDiameter = Parameters.FirstOrDefault(_P => _P.Name == "MinimalDiameter");

			if (paramMinimalDiameter != null)
			{
				// MinimalDiameter is shown only when PartFeedAndCutting is explicitly "1"; no
				// value or "0" hides it.
				if (paramPartFeedAndCutting != null && paramPartFeedAndCutting.HasValue && paramPartFeedAndCutting.Value.Value == "1")
				{
					paramMinimalDiameter.Visible = true;
				}
				else
				{
					paramMinimalDiameter.Visible = false;
				}
			}
		}

		/// <summary>
		/// Sets allowed values for parameter PartFeedAndCutting including labels.
		/// </summary>
		private void SetPartFeedAndCutting()
		{
			AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "PartFeedAndCutting");

			if (param != null)
			{
				// The leading empty value lets the parameter be left unset; "0" and "1" mean
				// inactive and active.
				param.AllowedValues = new List<AssistantParameterValue>
				{
					new AssistantParameterValue(),
					new AssistantParameterValue { Label = "AssistantParamaterValueInactive", Value = "0"},
					new AssistantParameterValue { Label = "AssistantParamaterValueActive", Value = "1"}
				};
			}
		}

		/// <summary>
		/// Sets allowed values for parameter CuttingToolBroken including labels.
		/// </summary>
		private void SetCuttingToolBroken()
		{
			AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "CuttingToolBroken");

			if (param != null)
			{
				param.AllowedValues = new List<AssistantParameterValue>
				{
					new AssistantParameterValue(),
					new AssistantParameterValue { Label = "AssistantParamaterValueInactive", Value = "0"},
					new AssistantParameterValue { Label = "AssistantParamaterValueActive", Value = "1"}
				};
			}
		}

		/// <summary>
		/// Sets allowed values for parameter HighSpeedMode including labels.
		/// </summary>
		private void SetHighSpeedMode()
		{
			AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "HighSpeedMode");

			if (param != null)
			{
				param.AllowedValues = new List<AssistantParameterValue>
				{
					new AssistantParameterValue(),
					new AssistantParameterValue { Label = "AssistantParamaterValueInactive", Value = "0"},
					new AssistantParameterValue { Label = "AssistantParamaterValueActive", Value = "1"}
				};
			}
		}

		/// <summary>
		/// Sets allowed values for parameter BoostMode including labels.
		/// </summary>
		private void SetBoostMode()
		{
			AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "BoostMode");

			if (param != null)
			{
				param.AllowedValues = new List<AssistantParameterValue>
				{
					new AssistantParameterValue(),
					new AssistantParameterValue { Label = "AssistantParamaterValueInactive", Value = "0"},
					new AssistantParameterValue { Label = "AssistantParamaterValueActive", Value = "1"}
				};
			}
		}

		/// <summary>
		/// Sets allowed values for parameter SynchronousType including labels.
		/// </summary>
		private void SetSynchronousType()
		{
			AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "SynchronousType");

			if (param != null)
			{
				// The empty first entry keeps the parameter optional; the other two values are
				// written as they stand.
				param.AllowedValues = new List<AssistantParameterValue>
				{
					new AssistantParameterValue(),
					new AssistantParameterValue { Label = "AssistantParameterSynchronizeSpeed", Value = "417"},
                    new AssistantParameterValue { Label = "AssistantParameterSynchronizePhase", Value = "418"}
				};
			}
		}
	}
}
