/*
 * Holds a swappable callback that derives an EnumUnitType from a part's variable values; the class
 * only stores it and leaves the call to other code.
 */
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    public partial class PartVariableUnitRule
    {
        private GetUnitTypeMethodDelegate _GetUnitTypeMethod;
        public PartVariableUnitRule()
            : base()
        {

        }

        public GetUnitTypeMethodDelegate GetUnitTypeMethod
        {
            get { return _GetUnitTypeMethod; }
            // Stores the value without a check, so the callback may be null.
            set { _GetUnitTypeMethod = value; }
        }
        public delegate EnumUnitType GetUnitTypeMethodDelegate(ObservableTrackableCollection<PartVariableValue> _PartVariables);
    }
}
