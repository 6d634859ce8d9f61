/*
 * Stores a settable predicate over a part's variable values for category activation. It has the
 * same shape as PartVariableActivationRule but declares its own delegate type, so one rule's
 * delegate cannot be assigned to the other.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class PartVariableCategoryActivationRule
    {
        #region ActivationMethodDelegate

        public delegate bool ActivationMethodDelegate(ObservableTrackableCollection<PartVariableValue> _PartVariables);

        private ActivationMethodDelegate mActivationMethod;
        public ActivationMethodDelegate ActivationMethod
        {
            get { return mActivationMethod; }
            set { mActivationMethod = value; }
        }
        #endregion ActivationMethodDelegate
    }
}
