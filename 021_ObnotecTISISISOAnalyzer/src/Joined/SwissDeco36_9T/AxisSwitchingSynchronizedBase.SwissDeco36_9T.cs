// Values SwissDeco36_9T_ISO.cs decodes into the axis switching under the parameter's name (the G210/G810 and G212/G812
// settings, which the class does not declare), and the check whether one is already set before the dialect gives its default.
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    public abstract partial class AxisSwitchingSynchronizedBase
    {
        /// <summary>Decoded parameters, by name; a later value under the same name replaces the earlier one.</summary>
        public IDictionary<string, FunctionParameter> NamedParameters { get; } = new Dictionary<string, FunctionParameter>();

        /// <summary>Stores the decoded switch under the parameter's name.</summary>
        public void SetFunctionParameter(string _Name, bool _Value)
        {
            this.NamedParameters[_Name] = new FunctionParameter<bool>(_Name, _Value);
        }

        /// <summary>Stores the decoded value under the parameter's name.</summary>
        public void SetFunctionParameter(string _Name, double _Value)
        {
            this.NamedParameters[_Name] = new FunctionParameter<double>(_Name, _Value);
        }

        /// <summary>Whether a value is already stored under the parameter's name.</summary>
        public bool GetFunctionParameter(string _Name)
        {
            return this.NamedParameters.ContainsKey(_Name);
        }
    }
}
