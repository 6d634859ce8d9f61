using Obnotec.DNCLib;
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Localization;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	///  With this assistant, the user defines additional conditions to activate or deactivate the B-axis
	///  in any of its positions.
	/// </summary>
	public partial class BAxisFunctionSettingsAssistant : ISOAssistantBase
	{
		#region Constructor

		/// <summary>
		///  Constructor of the ISO assistant
		/// </summary>
		/// <param name="_Function">Editor's function.</param>
		/// <param name="_ProgramEditor">ISO Program Editor.</param>
		/// <param name="_Unit">Unit used by the function</param>
		/// <param name="_FeedMode">Type of Feed</param>
		public BAxisFunctionSettingsAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// Fills the fixed choice lists before editable values are initialised.
			this.SetComboFixedValues();
			this.SetEditableValues();
			this.InitEditableValueParameters(_Function, _ProgramEditor);
			// Runs last so the ignore state reflects the values just loaded.
			this.SetIgnoreOtherParameters();
		}

		#endregion // Constructor

		#region Behaviour
		/// <summary>
		///  Sets the value of a parameter.
		/// </summary>
		/// <param name="_Parameter">Parameter to modify.</param>
		/// <param name="_Value">Value to set.</param>
		/// <returns>True if it is affected; false if it is not affected.</returns>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			// The base class applies the value first; the ignore state is then recomputed from it.
			bool Out = base.SetParameter(_Parameter, _Value);
			// Runs even when the base reports the parameter was not affected, and the base result
			// is returned unchanged.
			this.SetIgnoreOtherParameters();
			return Out;
		}

		/// <summary>
		///  Set the deactivation mode.
		/// </summary>
		protected void SetDeactivationMode()
		{
			// A function without "@DEACTIVATION" keeps its own list.
			AssistantParameter DeactivationParameter = this.Parameters.FirstOrDefault(Parameter => Parameter.Code == "@DEACTIVATION");
			if (DeactivationParameter == null)
			{
				return;
			}
			List<AssistantParameterValue> PossibleValues = new List<AssistantParameterValue>();
			// A blank first entry leaves the deactivation unset by default.
			PossibleValues.Add(new AssistantParameterValue());
			AssistantParameterValue PositionValue = new AssistantParameterValue();
			PositionValue.DisplayValue = Resources.HomePosition;
			PositionValue.StorageValue = "PARK";
			PossibleValues.Add(PositionValue);
			AssistantParameterValue SlackenValue = new AssistantParameterValue();
			SlackenValue.StorageValue = "SLACKON";
			SlackenValue.DisplayValue = Resources.BackwardBoxUnclampSlackon;
			PossibleValues.Add(SlackenValue);
			AssistantParameterValue ClampingUnlockDiagCodeValue = new AssistantParameterValue();
			ClampingUnlockDiagCodeValue.DisplayValue = Resources.ClampingUnlockDiagCodePlaceholder;
			// Stored as the literal text "&131.6".
			ClampingUnlockDiagCodeValue.StorageValue = "&131.6";
			PossibleValues.Add(ClampingUnlockDiagCodeValue);
			DeactivationParameter.PossibleValues = PossibleValues;
		}

		/// <summary>
		///  Set the mounted position.
		/// </summary>
		protected void SetMountedPosition()
		{
			// A function without "@BACT" keeps its own list.
			AssistantParameter MountedPositionParameter = this.Parameters.FirstOrDefault(Parameter => Parameter.Code == "@BACT");
			if (MountedPositionParameter == null)
			{
				return;
			}
			List<AssistantParameterValue> PossibleValues = new List<AssistantParameterValue>();
			// Entries after the blank one show the same text they store, so they are not
			// localised.
			PossibleValues.Add(new AssistantParameterValue());
			AssistantParameterValue HomeValue = new AssistantParameterValue();
			HomeValue.StorageValue = "PARK";
			HomeValue.DisplayValue = "PARK";
			PossibleValues.Add(HomeValue);
			AssistantParameterValue LeftValue = new AssistantParameterValue();
			LeftValue.StorageValue = "COFG";
			LeftValue.DisplayValue = "COFG";
			PossibleValues.Add(LeftValue);
			AssistantParameterValue RightValue = new AssistantParameterValue();
			RightValue.StorageValue = "ROFG";
			RightValue.DisplayValue = "ROFG";
			PossibleValues.Add(RightValue);
			AssistantParameterValue BackValue = new AssistantParameterValue();
			BackValue.StorageValue = "BOFG";
			BackValue.DisplayValue = "BOFG";
			PossibleValues.Add(BackValue);
			MountedPositionParameter.PossibleValues = PossibleValues;
		}

		#endregion
	}
}
