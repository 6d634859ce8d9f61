// The part-variable view shows a category page when its activation rule's
// condition holds, and lists the user variables of the channels that are not mere axis groups.
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.PartVariableRules;

namespace Obnotec.TISIS.Views.PartVariableView
{
    /// <summary>The condition of a category activation rule (its activation method).</summary>
    public sealed class PartVariableActivationCondition
    {
        private readonly PartVariableCategoryActivationRule.ActivationMethodDelegate m_Method;

        public PartVariableActivationCondition(PartVariableCategoryActivationRule.ActivationMethodDelegate _Method)
        {
            m_Method = _Method;
        }

        /// <summary>Whether the category is active for the variables (inactive without a method).</summary>
        public bool Evaluate(ObservableTrackableCollection<PartVariableValue> _PartVariables)
        {
            return m_Method != null && m_Method(_PartVariables);
        }
    }

    internal static class PartVariablePageNames
    {
        extension(PartVariableCategoryActivationRule _Rule)
        {
            /// <summary>The rule's condition (<see cref="PartVariableCategoryActivationRule.ActivationMethod"/>).</summary>
            public PartVariableActivationCondition Condition => new PartVariableActivationCondition(_Rule.ActivationMethod);
        }

        extension(Channel _Channel)
        {
            /// <summary>The channel only groups axes: it has no spindle of its own.</summary>
            public bool IsAxisGroup => _Channel.MaterialSpindle == null && (_Channel.Spindles == null || _Channel.Spindles.Count == 0);

            /// <summary>Id of the channel: its number (<see cref="Channel.ChannelNumber"/>).</summary>
            public int Id => _Channel.ChannelNumber;
        }
    }
}
