namespace Obnotec.TISIS.Database.PartVariableRules {
    using CommandManager;
    using DNCLib.Part;
    using Localization.Localize;
    using System.Collections.Generic;

    public partial class EvoDeco_PartValidationRules : PartVariableRulesBase
    {
        public EvoDeco_PartValidationRules(IDictionary<int, double> _MachineVariables) : base(_MachineVariables)
        {
        }

        /// <summary>
        /// Init list of allowed values
        /// </summary>
        protected override void InitAllowedValues() {}

        /// <summary>
        /// Init rules
        /// </summary>
        protected override void InitValidationRules()
        {
            // Without this spindle clock variable no rule is registered, and the start speed is
            // left unchecked.
            if (m_MachineVariables.ContainsKey(horloge_broche_id))
            {
                // Read once when the rules are built, so a later change to the machine variable
                // does not affect a rule that already exists.
                double NominalSpindleSpeed = m_MachineVariables[horloge_broche_id];

                m_ValidationRules[broche_start_speed] = new PartVariableValidationRule(
                    delegate (double? _Value, ObservableTrackableCollection<DNCLib.Part.Data.PartVariableValue> _PartVariableValues)
                    {
                        // Une vitesse de broche ne peut pas dépasser l'horloge_broche.
                        if (_Value < 14856 && _Value > NominalSpindleSpeed)
                        {
                            return (Resx.ErrorMaximalValueOfSpindleSpeedHasBeenReached);
                        }
                        
                        // A null return means the value is accepted; any string returned is the
                        // error text shown to the user.
                        return null;
                    }
                );
            }
        }

        /// <summary>
        /// Init activation rule.
        /// </summary>
        protected override void InitActivationRules() {}

        /// <summary>
        /// Init unit rules.
        /// </summary>
        protected override void InitUnitRules() {}

        /// <summary>
        /// Init activation category rules.
        /// </summary>
        protected override void InitCategoryActivationRules() {}

        /// <summary>
        /// Init image rules.
        /// </summary>
        protected override void InitImageRules() {}
    }
}
