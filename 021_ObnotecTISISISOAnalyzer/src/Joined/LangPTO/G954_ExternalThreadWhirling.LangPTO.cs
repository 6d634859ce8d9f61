using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// The words the PTO decoder (PtoLanguageBase.G954ExternalThreadWhirling.cs, ApplyCycleParameters2) stores on the cycle through its
    /// <see cref="PropertyGroup"/>, under the names of these properties (nameof). Each property reads back the parameter
    /// stored under its name (<see cref="MacroFunctionBase.Parameters"/>), or null when the block did not give it.
    /// </summary>
    public partial class G954_ExternalThreadWhirling
    {
        /// <summary>The cycle's parameters by name, as the PTO decoder sets them.</summary>
        public CycleParameterGroup PropertyGroup { get { return new CycleParameterGroup(this); } }

        public FunctionParameter<int> YD { get { return this.PropertyGroup.GetValue<int>(nameof(YD)); } }
        public FunctionParameter<int> XST { get { return this.PropertyGroup.GetValue<int>(nameof(XST)); } }
        public FunctionParameter<double> X { get { return this.PropertyGroup.GetValue<double>(nameof(X)); } }
        public FunctionParameter<double> P { get { return this.PropertyGroup.GetValue<double>(nameof(P)); } }
        public FunctionParameter<int> RU { get { return this.PropertyGroup.GetValue<int>(nameof(RU)); } }
        public FunctionParameter<double> Z { get { return this.PropertyGroup.GetValue<double>(nameof(Z)); } }
        public FunctionParameter<int> YE { get { return this.PropertyGroup.GetValue<int>(nameof(YE)); } }
        public FunctionParameter<int> XE { get { return this.PropertyGroup.GetValue<int>(nameof(XE)); } }
        public FunctionParameter<int> FR { get { return this.PropertyGroup.GetValue<int>(nameof(FR)); } }
        public FunctionParameter<double> RMP { get { return this.PropertyGroup.GetValue<double>(nameof(RMP)); } }
        public FunctionParameter<double> HPS { get { return this.PropertyGroup.GetValue<double>(nameof(HPS)); } }
    }

    /// <summary>The parameters of a cycle by name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
    public sealed class CycleParameterGroup
    {
        private readonly MacroFunctionBase m_Cycle;

        public CycleParameterGroup(MacroFunctionBase _Cycle)
        {
            this.m_Cycle = _Cycle;
        }

        /// <summary>Stores a parameter under its name; a later value replaces an earlier one.</summary>
        public void SetValue(string _Name, FunctionParameter _Parameter)
        {
            global::Singletons.ParameterSetter.SetParameter(this.m_Cycle, _Name, _Parameter);
        }

        /// <summary>The parameter stored under the name, or null when there is none.</summary>
        public FunctionParameter<T> GetValue<T>(string _Name)
        {
            FunctionParameter l_Parameter;
            if (this.m_Cycle.Parameters == null || !this.m_Cycle.Parameters.TryGetValue(_Name, out l_Parameter))
            {
                return null;
            }
            return (FunctionParameter<T>)l_Parameter;
        }
    }
}
