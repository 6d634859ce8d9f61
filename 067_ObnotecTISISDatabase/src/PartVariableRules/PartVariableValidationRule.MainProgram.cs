// The main program's variable validation asks the rule for its message on a
// value, against the variables of the value's sub-index.
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public partial class PartVariableValidationRule
    {
        /// <summary>
        /// The rule's message for the value checked against the variables (null when the value
        /// passes or the rule has no callback); the sub-index names which values of a multi-valued
        /// variable the list holds.
        /// </summary>
        public String GetValidationRule(ObservableTrackableCollection<PartVariableValue> _PartVariables, Double _Value, int _SubIndex)
        {
            return _ValidationMethod == null ? null : _ValidationMethod(_Value, _PartVariables);
        }
    }
}
