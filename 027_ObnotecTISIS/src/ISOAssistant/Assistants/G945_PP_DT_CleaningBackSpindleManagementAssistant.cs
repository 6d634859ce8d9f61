/*
 * Sets up and maintains the editing assistant for the G945 function. The constructor first fills
 * the allowed values of the L and A parameters, each value pairing a localized display name with a
 * localized value text. It then calls InitializeParameters and works out which parameters are
 * visible. Every later SetParameter or RemoveParameter call runs the same visibility pass again,
 * so the display follows each edit. Visibility depends on whether the function has started, on
 * which arguments are present, and on the current value of L.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.ISIS.Data.Local;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant whose parameter visibility depends on the started state of the function and on the
    /// value of L.
    /// </summary>
    public class G945_PP_DT_CleaningBackSpindleManagementAssistant : ISOAssistantBase
    {
        /// <summary>
        /// SetCleaningType and SetActionForCleaning run before InitializeParameters, and
        /// DisplayParameters runs last, once the parameters exist.
        /// </summary>
        public G945_PP_DT_CleaningBackSpindleManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor,
                                                            EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetCleaningType();
            SetActionForCleaning();
            InitializeParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// The base class applies the change first, so the visibility pass sees the new value; the
        /// base result is returned unchanged.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool bResult = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Same pattern as SetParameter: remove first, then refresh visibility so a removed
        /// argument can be hidden.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool bResult = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Finds the L parameter by its localized short name and replaces its allowed values with
        /// three fixed choices. If no parameter matches, nothing changes.
        /// </summary>
        protected void SetCleaningType()
        {
            AssistantParameter prm = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945lText));
            if (prm != null)
            {
                // A new list replaces PossibleValues rather than adding to the old one, so calling
                // this twice still leaves exactly three entries, in the order added here.
                var newPossibleValues = new List<AssistantParameterValue>();
                AssistantParameterValue parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueOLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueOText);
                newPossibleValues.Add(parameterValue);

                parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueNLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueNText);
                newPossibleValues.Add(parameterValue);

                parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueBotLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueBotText);
                newPossibleValues.Add(parameterValue);

                prm.PossibleValues = newPossibleValues;
            }
        }

        /// <summary>
        /// Same pattern for the A parameter: when it is found, its allowed values become three
        /// fixed entries.
        /// </summary>
        protected void SetActionForCleaning()
        {
            AssistantParameter prm = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945aText));
            if (prm != null)
            {
                var newPossibleValues = new List<AssistantParameterValue>();
                AssistantParameterValue parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningText);
                newPossibleValues.Add(parameterValue);

                parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningAroundLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningAroundText);
                newPossibleValues.Add(parameterValue);

                parameterValue = new AssistantParameterValue();
                parameterValue.Name = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningParoiLocalized);
                parameterValue.Value = StudioLocalization.Get(LocalizationHelper.LocalazationTag.SrParamG945ValueCleaningParoiText);
                newPossibleValues.Add(parameterValue);

                prm.PossibleValues = newPossibleValues;
            }
        }

        /// <summary>
        /// Looks up parameters by localized short name, so any one of them may be null when the
        /// function lacks that argument.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter prmL = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G945l)); // G945 L
            AssistantParameter prmNVD = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G945NV)); // G945 NV / D
            AssistantParameter prmAction = Parameters.FirstOrDefault(s => s.ShortName == StudioLocalization.Get(Local.G945a)); // G945 A

            // L is shown in every case, whatever its state.
            SetParameterDisplayVisibility(prmL, true);

            // NV/D is shown only when the parameter exists and the function has started; otherwise
            // it is hidden.
            if (prmNVD != null)
            {
                if (Function.IsStarted)
                {
                    SetParameterDisplayVisibility(prmNVD, true);
                }
                else
                {
                    SetParameterDisplayVisibility(prmNVD, false);
                }
            }
            else
            {
                SetParameterDisplayVisibility(prmNVD, false);
            }     
            
            // This step may hide A; the check below can show it again, so it must run after this
            // one.
            DisplayArgumentOnlyIfPresent(prmAction);

            // Example: the function is not started, A is absent, and L holds the value of G945l0.
            // The line above hides A, and this block shows it again so it can be entered.
            if (prmL != null)
            {
                if (!Function.IsStarted)
                {
                    // Compares the decimal value parsed from L's string with the localized G945l0
                    // value.
                    if (AssistantParameter.GetDecimalValueFromString(prmL.Value) == StudioLocalization.Get2(Local.G945l0))
                    {
                        SetParameterDisplayVisibility(prmAction, true);
                    }
                }
            }
        }

        /// <summary>
        /// Shows an argument only when it exists and is present; a null argument is still passed on
        /// to be hidden.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (Argument.IsPresent)
                {
                    SetParameterDisplayVisibility(Argument, true);
                }
                else
                {
                    SetParameterDisplayVisibility(Argument, false);
                }
            }
            else
            {
                SetParameterDisplayVisibility(Argument, false);
            }
        }
    }
}
