using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Singletons;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Cut-parameter assistant: the "T" parameter picks between two options, and that choice drives
    /// the description and the value text of the tool-indexing parameters.
    /// </summary>
    public class VariableInitializationCutAssistant : ISOAssistantBase
    {
        public VariableInitializationCutAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The option list for "T" must exist before the dependent parameters are refreshed,
            // because ParameterListChanged compares the current "T" value with the second value of
            // one of those options.
            SetSelectionTypeParameter();
            ParameterListChanged(_Function, _ProgramEditor.Document.Blocks.OfType<BlockFunction>().ToList());
            // After the base refresh, the dependent description and value text are recomputed so
            // the assistant opens in a consistent state.
            ParameterListChanged();
            ParameterValueChanged();
        }

        #region Event Implementation
        /// <summary>
        /// Sets the parameter and assign the given value
        /// </summary>
        /// <param name="_Parameter">The new assistant parameter</param>
        /// <param name="_Value">The assistant parameter new value</param>
        /// <returns>True if the parameter has been correctly set, false if not</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // Every change recomputes the dependent descriptions first and then their values,
            // keeping the same order as the constructor.
            var ret = base.SetParameter(_Parameter, _Value);
            ParameterListChanged();
            ParameterValueChanged();
            return ret;
        }
        /// <summary>
        /// Remove a parameter
        /// </summary>
        /// <param name="_Parameter">The parameter to remove</param>
        /// <returns>True if the parameter was deleted</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var ret = base.RemoveParameter(_Parameter);
            ParameterListChanged();
            ParameterValueChanged();
            return ret;
        }

        /// <summary>
        /// When the underlying parameters for the function have been changed we update the description of the dependent parameter according to the selection
        /// </summary>
        private void ParameterListChanged()
        {
            // Parameters are matched by their description text; the tool-indexing parameter is
            // matched by any of the descriptions it can carry.
            var paramT = Parameters.FirstOrDefault(c => c.Description == "T");
            var paramToolindexing = FindToolindexingParameter();
            // With no "T" parameter the selection counts as "0", which takes the else branch.
            var str = "0";

            if (paramT != null)
            {
                str = this.GetValue(paramT).ToString();
            }
            if (str == Resources.GetT(53))
            {
                if (paramToolindexing != null)
                {
                    // The inch wording comes from a different resource source than the metric
                    // wording.
                    paramToolindexing.Description = m_Unit == EnumUnit.Metric ? Resources.GetT(52) : StringResources.ReadInternedString(68063);
                    return;
                }
            }
            else 
            {
                if (paramToolindexing != null)
                    paramToolindexing.Description = Resources.GetT(54);
            }
            return;
        }

        /// <summary>
        /// When the underlying parameter values have been changed we update the values of the dependent parameters
        /// </summary>
        private void ParameterValueChanged()
        {
            var paramT = Parameters.FirstOrDefault(c => c.Description == "T");
            var paramO = Parameters.FirstOrDefault(c => c.Description == "O");
            var paramToolindexing = FindToolindexingParameter();
            var paramToolindexingHS = Parameters.FirstOrDefault(c => c.Description == Resources.GetT(252)); //HS 
            bool Mixalue = false;
            if (paramT != null && paramO != null)
            {
                // Both values must be strictly positive to select the first texts; a zero or
                // negative value in either one selects the alternative. Convert throws if a value
                // is not numeric, and Convert.ToInt16 throws if it lies outside the Int16 range.
                Mixalue = (Convert.ToDecimal(GetValue(paramO)) > 0);
                Mixalue = (Convert.ToInt16(GetValue(paramT)) > 0) && Mixalue;
            }
            if (paramToolindexing != null && paramToolindexingHS != null)
            {
                // The two dependent texts are only written when both parameters exist, so they
                // always change together.
                paramToolindexing.ValueAsText = (Mixalue == true) ? Resources.GetT(51) : Resources.GetT(50);
                paramToolindexingHS.ValueAsText = (Mixalue == true) ? Resources.GetT(252) : Resources.GetT(251);
            }
        }
        #endregion
        private AssistantParameter FindToolindexingParameter()
        {
            var descriptions = new[] { Resources.GetT(51), Resources.GetT(52), StringResources.ReadInternedString(68063), Resources.GetT(54) };
            return Parameters.FirstOrDefault(c => descriptions.Contains(c.Description));
        }
        private void SetSelectionTypeParameter()
        {
            var paramSelection = this.Parameters.FirstOrDefault(c => c.Description == "T");
            if (paramSelection != null)
            {
                var paramValues = new List<AssistantParameterValue>();
                // The first entry is left empty on purpose, so "T" can be left unselected.
                paramValues.Add(new AssistantParameterValue());
                paramValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(75245), Value2 = Resources.GetT(53) });
                paramValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(75252), Value2 = "0" });

                paramSelection.PossibleValues = paramValues;
            }
        }
    }
}
