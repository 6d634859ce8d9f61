// The filter the input dialog's XAML names on its variables' view
// (FilteredVariables): a variable is shown unless its activation rule (ActivationRuleName, looked up
// in the dialog's part variable rules) says it is inactive for the dialog's variables.
using System.Windows.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Controls.PartVariable.InputDialog
{
    public partial class InputDialogWindow
    {
        private void FilteredVariables_OnFilter(object _Sender, FilterEventArgs _E)
        {
            PartVariableValue variable = _E.Item as PartVariableValue;
            PartVariableActivationRule rule = (variable == null || PartVariableRules == null || string.IsNullOrEmpty(variable.ActivationRuleName))
                ? null
                : PartVariableRules.GetActivationRule(variable.ActivationRuleName);
            _E.Accepted = variable != null && (rule == null || rule.ActivationMethod == null || rule.ActivationMethod(CopyPartVariables));
        }
    }
}
