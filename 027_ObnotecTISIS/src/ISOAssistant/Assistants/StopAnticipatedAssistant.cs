/*
 * Fills the choice lists of two parameters of a turning stop assistant, each found by its code in
 * the inherited Parameters collection. The constructor runs UpdateStopMode, then
 * InitializeStopModeExpression, then InitEditableValueParameters, so both lists are in place
 * before that base call receives the function and editor. If either parameter is absent, its setup
 * step does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using TISIS.Localization;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	/// <summary>
	///  Anticipate the program stop in turning.
	///   This mode anticipates a change of block before performing a stop after a number of blocks.
	/// </summary>
	public partial class StopAnticipatedAssistant : ISOAssistantBase
	{
		#region Constructor

		/// <summary>
		///  Builder.
		/// </summary>
		/// <param name="_Function">Editor's function.</param>
		/// <param name="_ProgramEditor">ISO Program Editor.</param>
		/// <param name="_Unit">Unit used by the function.</param>
		/// <param name="_FeedMode">Type of the feedrate.</param>
		public StopAnticipatedAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			this.UpdateStopMode();
			this.InitializeStopModeExpression();
			this.InitEditableValueParameters(_Function, _ProgramEditor);
		}

		#endregion // Constructor

		#region Behaviour

		/// <summary>
		///  Initialize the Stop Mode's possible values.
		/// </summary>
		private void UpdateStopMode()
		{
			// FirstOrDefault returns the first parameter whose code matches, or null when this
			// assistant has none.
			AssistantParameter StopModeParameter = this.Parameters.FirstOrDefault(Parameter => Parameter.Code == "@OPTION");
			// With no stop-mode parameter there is nothing to fill, so the method returns instead
			// of throwing.
			if (StopModeParameter == null)
			{
				return;
			}
			List<AssistantParameterValue> PossibleValues = new List<AssistantParameterValue>();
			// A default-constructed value is placed first, ahead of the two stop modes.
			PossibleValues.Add(new AssistantParameterValue());

			AssistantParameterValue ExpressionValue = new AssistantParameterValue();
			ExpressionValue.DisplayValue = Resources.StopOnExpressionValue;
			ExpressionValue.StorageValue = "";
			PossibleValues.Add(ExpressionValue);

			AssistantParameterValue FunctionValue = new AssistantParameterValue();
			FunctionValue.DisplayValue = Resources.StopBeforeFunctionValue;
			// Stopping before a function is recorded with the storage value SUBFG.
			FunctionValue.StorageValue = "SUBFG";
			PossibleValues.Add(FunctionValue);

			// The assignment replaces the parameter's whole list, so any earlier possible values
			// are dropped.
			StopModeParameter.PossibleValues = PossibleValues;
		}

		/// <summary>
		///  Initialize the parameter
		/// </summary>
		private void InitializeStopModeExpression()
		{
			// This uses the same lookup and null check as UpdateStopMode, here for the parameter
			// whose code is ASSISTANT_PARAM_SUBST_ENDOPTION_EXPR.
			AssistantParameter StopModeExpParameter = this.Parameters.FirstOrDefault(Parameter => Parameter.Code == ASSISTANT_PARAM_SUBST_ENDOPTION_EXPR);
			if (StopModeExpParameter == null)
			{
				return;
			}
			List<AssistantParameterValue> StopModeExpValues = new List<AssistantParameterValue>();
			StopModeExpValues.Add(new AssistantParameterValue());
			AssistantParameterValue ExpressionValue = new AssistantParameterValue();
			ExpressionValue.DisplayValue = Resources.StopOnParameterM66;
			// The storage value is a ready-made expression text, offered under the M66 label.
			ExpressionValue.StorageValue = "INPUT2(131.7)";
			StopModeExpValues.Add(ExpressionValue);
			AssistantParameterValue OtherExpressionValue = new AssistantParameterValue();
			OtherExpressionValue.DisplayValue = Resources.StopOnExpressionValue;
			OtherExpressionValue.StorageValue = "";
			StopModeExpValues.Add(OtherExpressionValue);
			StopModeExpParameter.PossibleValues = StopModeExpValues;
		}
		#endregion
	}
}
