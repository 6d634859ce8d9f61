/*
 * Stores a settable predicate that decides from a part's variable values whether a rule is active.
 * The class itself never calls it.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public class PartVariableActivationRule
    {
        #region ActivationMethodDelegate

        public delegate bool ActivationMethodDelegate(ObservableTrackableCollection<PartVariableValue> _PartVariables);

        /// <summary>
        /// This is null until it is assigned, so callers must check it before invoking it.
        /// </summary>
        private ActivationMethodDelegate mActivationMethod;
        public ActivationMethodDelegate ActivationMethod
        {
            get { return mActivationMethod; }
            set { mActivationMethod = value; }
        }

        #endregion ActivationMethodDelegate
    }
}
