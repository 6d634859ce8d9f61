/*
 * Builds the G966 assistant's parameter form and keeps it consistent with the user's choices. The
 * constructor gives the turning type, finish passes and cheap breaker type parameters fixed choice
 * lists. It then fills parameters from the given function and program editor, and calls
 * UpdateParameters last. SetParameter and RemoveParameter delegate to the base class and call
 * UpdateParameters afterwards, so each edit through them is followed by a refresh. Each choice
 * stores one localized resource string as both Value and Display, and DisplayParameters compares
 * current values against those same strings to hide or show dependent parameters.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.ISOProgram;
    using Obnotec.DNCLib;

    using ISOTextEditor;

    public partial class G966_SeveralPassagesTurningAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The three list setups run first, so the choice lists are already attached when
        /// FillAssistantParameterWithFunction and UpdateParameters run. Each setup silently skips
        /// its parameter if Parameters has no entry for it.
        /// </summary>
        public G966_SeveralPassagesTurningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) :
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {           
            // Setter les turning types
            this.SetTurningType();

            // Setter les finish passes active
            this.SetActiveFinishPasses();

            // Setter les cheap breaker types
            this.SetCheapBreakerType();

            // Parcourer la fonction et remplir les paramètres de G966 en lien avec la fonction
            FillAssistantParameterWithFunction(this, _Function, _ProgramEditor);

            // Mettre à jour les paramètres
            UpdateParameters();
        }

        /// <summary>
        /// The base result is returned unchanged, but UpdateParameters runs whether the base call
        /// reported success or failure, so callers always get a refreshed form.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool bReturn = base.SetParameter(_Parameter, _Value);

            // Mettre à jour les paramètres
            UpdateParameters();

            return bReturn;
        }

        /// <summary>
        /// As in SetParameter, the refresh happens regardless of what the base removal returns, and
        /// that return value is passed straight back to the caller.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool bReturn = base.RemoveParameter(_Parameter);

            // Mettre à jour les paramètres
            UpdateParameters();

            return bReturn;
        }

        /// <summary>
        /// Offers three turning type choices in this order: a blank entry, External, then Both. If
        /// Parameters holds no TurningType entry, nothing changes; otherwise the new list replaces
        /// whatever AvailablesValuesList held before.
        /// </summary>
        protected void SetTurningType()
        {
            // Récupérer le paramètre "Turning type"
            AssistantParameter parameterTurningType = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.TurningType);
            if (parameterTurningType != null)
            {
                // We set the turning type list box
                List<AssistantParameterValue> parameterValueTurningTypeList = new List<AssistantParameterValue>();
                // Both variables refer to the same List object, so every item added through this
                // alias ends up in the list assigned to AvailablesValuesList below.
                List<AssistantParameterValue> availableParameterValueTurningTypes = parameterValueTurningTypeList;

                // The blank entry comes first, with empty Value and Display, giving the list box
                // an empty choice ahead of the named ones.
                AssistantParameterValue parameterValueInternal = new AssistantParameterValue();
                parameterValueInternal.Value   = ""; 
                parameterValueInternal.Display = "";
                availableParameterValueTurningTypes.Add(parameterValueInternal);

                // External
                AssistantParameterValue parameterValueExternal = new AssistantParameterValue();
                parameterValueExternal.Value   = Obnotec.Localization.Resources.G966_ParameterValueExternalText;
                parameterValueExternal.Display = Obnotec.Localization.Resources.G966_ParameterValueExternalText;
                availableParameterValueTurningTypes.Add(parameterValueExternal);

                // Both
                AssistantParameterValue parameterValueBoth = new AssistantParameterValue();
                parameterValueBoth.Value   = Obnotec.Localization.Resources.G966_ParameterValueBothText;
                parameterValueBoth.Display = Obnotec.Localization.Resources.G966_ParameterValueBothText;
                availableParameterValueTurningTypes.Add(parameterValueBoth);

                parameterTurningType.AvailablesValuesList = parameterValueTurningTypeList;
            }
        }

        /// <summary>
        /// Offers three finish passes choices: blank, the FinishPasses text, then the Active text.
        /// DisplayParameters hides the allowance parameters only when the FinishPasses text is
        /// chosen, so blank and Active leave them visible.
        /// </summary>
        protected void SetActiveFinishPasses()
        {
            // Récupérer le paramètre "Finish passes active"
            AssistantParameter parameterActiveFinishPasses = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.FinishPassesActive);
            if (parameterActiveFinishPasses != null)
            {
                // We set the finish passes active list box
                List<AssistantParameterValue> parameterValuefinishPassesActiveList = new List<AssistantParameterValue>();
                // This alias points to the same list as parameterValuefinishPassesActiveList, so
                // the entries added below reach the parameter.
                List<AssistantParameterValue> availableParameterValuefinishPassesActive = parameterValuefinishPassesActiveList;

                AssistantParameterValue parameterValueInternal = new AssistantParameterValue();
                parameterValueInternal.Value = ""; 
                parameterValueInternal.Display = "";
                availableParameterValuefinishPassesActive.Add(parameterValueInternal);

                // Despite the variable names reused from SetTurningType, this entry carries the
                // FinishPasses text and the next one carries the Active text.
                AssistantParameterValue parameterValueExternal = new AssistantParameterValue();
                parameterValueExternal.Value   = Obnotec.Localization.Resources.G966_ParameterValueFinishPassesText;
                parameterValueExternal.Display = Obnotec.Localization.Resources.G966_ParameterValueFinishPassesText;
                availableParameterValuefinishPassesActive.Add(parameterValueExternal);

                AssistantParameterValue parameterValueBoth = new AssistantParameterValue();
                parameterValueBoth.Value = Obnotec.Localization.Resources.OperatorPage_Active;
                parameterValueBoth.Display = Obnotec.Localization.Resources.OperatorPage_Active;
                availableParameterValuefinishPassesActive.Add(parameterValueBoth);

                parameterActiveFinishPasses.AvailablesValuesList = parameterValuefinishPassesActiveList;
            }
        }

        /// <summary>
        /// Offers four cheap breaker choices: blank, Both, External, then Active. Here Both comes
        /// before External, the reverse of the turning type list, so code that selects by position
        /// must account for the different order.
        /// </summary>
        protected void SetCheapBreakerType()
        {
            // Récupérer le paramètre "Cheap breaker type"
            AssistantParameter parameterCheapBreakerType = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.CheapBreakerType);
            if (parameterCheapBreakerType != null)
            {
                // We set the cheap breaker type list box
                List<AssistantParameterValue> parameterValueCheapBreakerTypeList = new List<AssistantParameterValue>();
                List<AssistantParameterValue> availableValuesParameterCheapBreakerType = parameterValueCheapBreakerTypeList;

                // Aucun
                AssistantParameterValue parameterValueNoCheapBreakerType = new AssistantParameterValue();
                parameterValueNoCheapBreakerType.Value   = ""; 
                parameterValueNoCheapBreakerType.Display = "";
                availableValuesParameterCheapBreakerType.Add(parameterValueNoCheapBreakerType);

                AssistantParameterValue parameterValueExternal = new AssistantParameterValue();
                parameterValueExternal.Value   = Obnotec.Localization.Resources.G966_ParameterValueBothText;
                parameterValueExternal.Display = Obnotec.Localization.Resources.G966_ParameterValueBothText;
                availableValuesParameterCheapBreakerType.Add(parameterValueExternal);

                AssistantParameterValue parameterValueInternal = new AssistantParameterValue();
                parameterValueInternal.Value   = Obnotec.Localization.Resources.G966_ParameterValueExternalText;
                parameterValueInternal.Display = Obnotec.Localization.Resources.G966_ParameterValueExternalText;
                availableValuesParameterCheapBreakerType.Add(parameterValueInternal);

                AssistantParameterValue parameterValueActive = new AssistantParameterValue();
                parameterValueActive.Value   = Obnotec.Localization.Resources.OperatorPage_Active;
                parameterValueActive.Display = Obnotec.Localization.Resources.OperatorPage_Active;
                availableValuesParameterCheapBreakerType.Add(parameterValueActive);

                parameterCheapBreakerType.AvailablesValuesList = parameterValueCheapBreakerTypeList;
            }
        }

        /// <summary>
        /// Each FirstOrDefault lookup yields null when the parameter is absent. Only
        /// FinishPassesActive and CheapBreakerType are checked for null, so the seven dependent
        /// parameters must all exist in Parameters before this runs.
        /// </summary>
        protected void DisplayParameters()
        {
            // Récupérer les paramètres "Finish passes active" et "Cheap breaker type" et les paramètres qui en dépendent
            AssistantParameter parameterRoughingPassCuttingAllowance = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.RoughingPassCuttingAllowance);
            AssistantParameter parameterFinishingPassCuttingAllowance = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.FinishingPassCuttingAllowance);
            AssistantParameter parameterCheapBreakerType = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.CheapBreakerType);
            AssistantParameter parameterCheapBreakerLength = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.CheapBreakerLength);
            AssistantParameter parameterCheapBreakerDepth = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.CheapBreakerDepth);
            AssistantParameter parameterCheapBreakerFrequency = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.CheaperBreakerFrequency);
            AssistantParameter parameterFinishPassesActive = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.FinishPassesActive);
            AssistantParameter parameterRoughingMachiningStockAllowance = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.RoughingMachiningStockAllowance);
            AssistantParameter parameterFinishingMachiningStockAllowance = this.Parameters.FirstOrDefault(item => item.Parameter == AssistantParameter.EnumParameter.FinishingMachiningStockAllowance);
            // For example, a current value equal to the FinishPasses text takes this branch and
            // hides all four allowance parameters. Blank, Active, a null value or a missing
            // FinishPassesActive parameter all fall to the else branch and show them.
            if (parameterFinishPassesActive != null && parameterFinishPassesActive.CurrentValue != null &&
                parameterFinishPassesActive.CurrentValue.Equals(Obnotec.Localization.Resources.G966_ParameterValueFinishPassesText))
            {
                // The chained assignment runs right to left, and each of the four Visible
                // properties ends up false.
                parameterRoughingMachiningStockAllowance.Visible = parameterFinishingMachiningStockAllowance.Visible = parameterRoughingPassCuttingAllowance.Visible = parameterFinishingPassCuttingAllowance.Visible = false;
            }
            else
            {
                parameterRoughingMachiningStockAllowance.Visible = parameterFinishingMachiningStockAllowance.Visible = parameterRoughingPassCuttingAllowance.Visible = parameterFinishingPassCuttingAllowance.Visible = true;
            }
            // External or Both as the cheap breaker type hides the breaker length, depth and
            // frequency. Blank, Active, a null value or a missing CheapBreakerType parameter show
            // all three instead.
            if (parameterCheapBreakerType != null && parameterCheapBreakerType.CurrentValue != null &&
                (parameterCheapBreakerType.CurrentValue.Equals(Obnotec.Localization.Resources.G966_ParameterValueExternalText) ||
                 parameterCheapBreakerType.CurrentValue.Equals(Obnotec.Localization.Resources.G966_ParameterValueBothText)))
            {
                // CheaperBreakerFrequency is the enum member used for the frequency lookup above,
                // so this frequency parameter is the one hidden alongside length and depth.
                parameterCheapBreakerLength.Visible = parameterCheapBreakerDepth.Visible = parameterCheapBreakerFrequency.Visible = false;
            }
            else
            {
                parameterCheapBreakerLength.Visible = parameterCheapBreakerDepth.Visible = parameterCheapBreakerFrequency.Visible = true;
            }
        }
    }
}
