/*
 * Provides an assistant on ISOAssistantBase whose constructor fills the choice lists of two
 * parameters with fixed entries, displays the assistant information, and then calls
 * SetOscillationOnOffParameter. Each fill step looks up one parameter in AssistantParameterList
 * with FirstOrDefault. If a parameter is returned, its whole AssistantParameterValueList is
 * replaced by new entries whose Value and TagObject hold the same string. Both value lists are in
 * place before DisplayInformationAssistant runs.
 */
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAssistant.Assistants.Custom;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using GaldaTroesources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.ISOAssistant.Assistants.PTO_Machines
{
	public class G939_OscillationChipsBreakerAssistant : ISOAssistantBase
	{
		/// <summary>
		/// Creates an instance of Obnotec.TISIS.ISOAssistant.Assistants.PTO_Machines.G939_OscillationChipsBreakerAssistant.
		/// </summary>
		/// <param name="_Function">Function containing APT movements.</param>
		/// <param name="_ProgramEditor">Program editor.</param>
		public G939_OscillationChipsBreakerAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// Order matters: both value lists are filled before DisplayInformationAssistant, and
			// the on/off parameter is handled last.
			SetMillingTool();
			SetMillingOptifeeds();
			DisplayInformationAssistant(_Function, _ProgramEditor);
			SetOscillationOnOffParameter();
		}
		#region Methods

		/// <summary>
		/// Offers two choices, from localization keys NA_00356 and then NA_00357. Each key is read
		/// twice, so an entry's Value and TagObject carry identical text. When FirstOrDefault
		/// returns null, no parameter is touched.
		/// </summary>
		private void SetMillingTool()
		{
			AssistantParameter _MillingTool = this.AssistantParameterList.FirstOrDefault(x => x.GetHashCode().Equals("4D271DD5302877E49891ED7AE452210C"));
			if (_MillingTool != null)
			{
				List<AssistantParameterValue> _AssistantParameterValueList = new List<AssistantParameterValue>();

				AssistantParameterValue _AssistantParameterValueLeft = new AssistantParameterValue();
				_AssistantParameterValueLeft.Value = LocalizationManager.GetString("NA_00356");
				_AssistantParameterValueLeft.TagObject = LocalizationManager.GetString("NA_00356");
				_AssistantParameterValueList.Add(_AssistantParameterValueLeft);

				AssistantParameterValue _AssistantParameterValueRight = new AssistantParameterValue();
				_AssistantParameterValueRight.Value = LocalizationManager.GetString("NA_00357");
				_AssistantParameterValueRight.TagObject = LocalizationManager.GetString("NA_00357");
				_AssistantParameterValueList.Add(_AssistantParameterValueRight);

				// The new list is assigned whole, discarding any values the parameter held before.
				_MillingTool.AssistantParameterValueList = _AssistantParameterValueList;
			}
		}

		/// <summary>
		/// Offers three choices in a fixed order: an entry with empty Value and TagObject first,
		/// then NA_00168, then NA_00169. When no parameter is returned, nothing is changed.
		/// </summary>
		private void SetMillingOptifeeds()
		{
			AssistantParameter _MillingOptifeeds = this.AssistantParameterList.FirstOrDefault(x => x.GetHashCode().Equals("F6FDFD895342F15C8A4ED3D5891CCB07"));
			if (_MillingOptifeeds != null)
			{
				List<AssistantParameterValue> _AssistantParameterValueList = new List<AssistantParameterValue>();

				// The empty entry is added first, so it sits at index 0, ahead of the two
				// localized entries.
				AssistantParameterValue _AssistantParameterValueNone = new AssistantParameterValue();
				_AssistantParameterValueNone.Value = "";
				_AssistantParameterValueNone.TagObject = "";
				_AssistantParameterValueList.Add(_AssistantParameterValueNone);
				
				AssistantParameterValue _AssistantParameterValueOptifeed1 = new AssistantParameterValue();
				_AssistantParameterValueOptifeed1.Value = LocalizationManager.GetString("NA_00168");
				_AssistantParameterValueOptifeed1.TagObject = LocalizationManager.GetString("NA_00168");
				_AssistantParameterValueList.Add(_AssistantParameterValueOptifeed1);

				AssistantParameterValue _AssistantParameterValueOptifeed2 = new AssistantParameterValue();
				_AssistantParameterValueOptifeed2.Value = LocalizationManager.GetString("NA_00169");
				_AssistantParameterValueOptifeed2.TagObject = LocalizationManager.GetString("NA_00169");
				_AssistantParameterValueList.Add(_AssistantParameterValueOptifeed2);

				_MillingOptifeeds.AssistantParameterValueList = _AssistantParameterValueList;
			}
		}

		/// <summary>
		/// Sets IsActive on the parameter that FirstOrDefault returns from the
		/// TISIS_ISOAssistant_Operation_EnableAssistantsOscillation setting.
		/// </summary>
		protected void DisplayParameters()
		{
			AssistantParameter _OperationOnOffParam = this.AssistantParameterList.
				FirstOrDefault(x => x.GetHashCode().Equals("A225886282D9708CC514DBD8D3C9E7AF"));
			_OperationOnOffParam.IsActive = Properties.Settings.Default.TISIS_ISOAssistant_Operation_EnableAssistantsOscillation;
		}

		#endregion Methods
	}
}
