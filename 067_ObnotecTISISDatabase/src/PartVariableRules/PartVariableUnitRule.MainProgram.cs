using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    /// <summary>
    /// The call under which the unit converters ask the rule for the unit type of a part's variable set.
    /// </summary>
    public partial class PartVariableUnitRule
    {
        /// <summary>The unit type the rule's callback picks from the given variable set.</summary>
        public EnumUnitType GetTargetedUnitType(ObservableTrackableCollection<PartVariableValue> _PartVariables)
        {
            return GetUnitTypeMethod(_PartVariables);
        }
    }
}
