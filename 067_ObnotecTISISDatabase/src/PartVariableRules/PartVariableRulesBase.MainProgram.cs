using System.Collections.Generic;

namespace Obnotec.TISIS.Database.PartVariableRules
{
    /// <summary>
    /// The names the main program's part variable converters read the rules under.
    /// </summary>
    public abstract partial class PartVariableRulesBase
    {
        public List<PartVariableAllowedValue> GetAllowedPartVariableValue(string _ListName)
        {
            return GetAllowedValues(_ListName);
        }

        public PartVariableValidationRule GetPartVariableValidationRule(string _RuleName)
        {
            return GetValidationRule(_RuleName);
        }

        public PartVariableUnitRule GetPartVariableUnitRuleByName(string _RuleName)
        {
            return GetUnitRule(_RuleName);
        }

        public string GetImageSourceName(int _Variable)
        {
            return GetImage(_Variable);
        }

        /// <summary>Whether the variable of this name has a list of allowed values.</summary>
        public bool IsAllowedValue(string _ListName)
        {
            return this.m_AllowedValues.ContainsKey(_ListName);
        }
    }
}
