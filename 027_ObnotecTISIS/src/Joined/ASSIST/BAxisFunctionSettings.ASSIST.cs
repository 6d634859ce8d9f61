// The set-up steps of the B-axis function settings assistant: the fixed choice lists
// (deactivation, mounted position), the free values (the parameters without a choice list are typed in)
// and the ignore state (a deactivated B axis leaves the other conditions without effect: read-only).
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class BAxisFunctionSettingsAssistant
    {
        private const string DEACTIVATION_CODE = "@DEACTIVATION";

        /// <summary>Fills the fixed choice lists.</summary>
        protected void SetComboFixedValues()
        {
            SetDeactivationMode();
            SetMountedPosition();
        }

        /// <summary>The parameters without a choice list take a typed value.</summary>
        protected void SetEditableValues()
        {
            foreach (AssistantParameter l_Parameter in Parameters.Where(p => p.PossibleValues == null || p.PossibleValues.Count() <= 1))
            {
                l_Parameter.IsEditable = true;
            }
        }

        /// <summary>While the deactivation is given, the other parameters are read-only.</summary>
        protected void SetIgnoreOtherParameters()
        {
            AssistantParameter l_Deactivation = Parameters.FirstOrDefault(p => p.Code == DEACTIVATION_CODE);
            bool l_Ignore = l_Deactivation != null && l_Deactivation.HasValue && !string.IsNullOrEmpty(l_Deactivation.GetValue());
            foreach (AssistantParameter l_Parameter in Parameters.Where(p => p != l_Deactivation))
            {
                l_Parameter.IsEditable = !l_Ignore;
            }
        }
    }
}
