/*
 * Stores a swappable validation callback that takes a nullable number and the part's variable
 * collection and returns a string; it is set by constructor or property and called by other code.
 */
using System;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public partial class PartVariableValidationRule
    {
        private ValidationMethodDelegate _ValidationMethod;

        public PartVariableValidationRule()
        {

        }

        /// <summary>
        /// The rule with its callback, as the machines' rule sets create it.
        /// </summary>
        public PartVariableValidationRule(ValidationMethodDelegate _ValidationMethod)
        {
            this._ValidationMethod = _ValidationMethod;
        }

        public ValidationMethodDelegate ValidationMethod
        {
            get { return _ValidationMethod; }
            set { _ValidationMethod = value; }
        }
        /// <summary>
        /// Because the value is Double?, any callback must cope with null as well as a number.
        /// </summary>
        public delegate String ValidationMethodDelegate(Double? _Value, ObservableTrackableCollection<PartVariableValue> _PartVariables);
    }
}
