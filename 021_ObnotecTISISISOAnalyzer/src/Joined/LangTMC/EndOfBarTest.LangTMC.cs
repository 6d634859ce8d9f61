using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// The TM settings the end-of-bar decoder of the TMC base language (TMCISOLanguageBase.EndOfBarTest.cs) gives the function, each
    /// under the word that sets it, and whether a setting was given yet. A setting a block leaves out gets its default
    /// through the overload that takes a plain value.
    /// </summary>
    public partial class EndOfBarTest
    {
        private FunctionParameter<double> m_TMEnabled;
        private FunctionParameter<double> m_TMFwVelMaxValues;
        private FunctionParameter<double> m_TMFwAccMaxValues;
        private FunctionParameter<double> m_TMBwVelMaxValues;
        private FunctionParameter<double> m_TMBwAccMaxValues;
        private FunctionParameter<int> m_ResetEndOfBarFunction;
        private FunctionParameter<double> m_SpecificTMValues;
        private FunctionParameter<double> m_ActivateTMTransitionZones;
        private FunctionParameter<double> m_ActivateTMBrakingZones;

        public void TMEnabled(FunctionParameter<double> _Value) { this.m_TMEnabled = _Value; }
        public void TMEnabled(bool _Value) { this.TMEnabled(new FunctionParameter<double>("TMEnabled", Convert.ToDouble(_Value))); }
        public bool IsTMEnabledInitialized() { return this.m_TMEnabled != null; }

        public void TMFwVelMaxValues(FunctionParameter<double> _Value) { this.m_TMFwVelMaxValues = _Value; }
        public void TMFwVelMaxValues(double _Value) { this.TMFwVelMaxValues(new FunctionParameter<double>("TMFwVelMaxValues", _Value)); }
        public bool IsTMFwVelMaxValuesInitialized() { return this.m_TMFwVelMaxValues != null; }

        public void TMFwAccMaxValues(FunctionParameter<double> _Value) { this.m_TMFwAccMaxValues = _Value; }
        public void TMFwAccMaxValues(double _Value) { this.TMFwAccMaxValues(new FunctionParameter<double>("TMFwAccMaxValues", _Value)); }
        public bool IsTMFwAccMaxValuesInitialized() { return this.m_TMFwAccMaxValues != null; }

        public void TMBwVelMaxValues(FunctionParameter<double> _Value) { this.m_TMBwVelMaxValues = _Value; }
        public void TMBwVelMaxValues(double _Value) { this.TMBwVelMaxValues(new FunctionParameter<double>("TMBwVelMaxValues", _Value)); }
        public bool IsTMBwVelMaxValuesInitialized() { return this.m_TMBwVelMaxValues != null; }

        public void TMBwAccMaxValues(FunctionParameter<double> _Value) { this.m_TMBwAccMaxValues = _Value; }
        public void TMBwAccMaxValues(double _Value) { this.TMBwAccMaxValues(new FunctionParameter<double>("TMBwAccMaxValues", _Value)); }
        public bool IsTMBwAccMaxValuesInitialized() { return this.m_TMBwAccMaxValues != null; }

        /// <summary>The word ResetEndOfBarFunction: whether the TM functions are switched off at the end of the bar.</summary>
        public void DeactivateTMFunctions(FunctionParameter<int> _Value) { this.m_ResetEndOfBarFunction = _Value; }
        public void DeactivateTMFunctions(int _Value) { this.DeactivateTMFunctions(new FunctionParameter<int>("ResetEndOfBarFunction", _Value)); }
        public bool IsResetEndOfBarFunctionInitialized() { return this.m_ResetEndOfBarFunction != null; }

        public void SpecificTMValues(FunctionParameter<double> _Value) { this.m_SpecificTMValues = _Value; }
        public void SpecificTMValues(bool _Value) { this.SpecificTMValues(new FunctionParameter<double>("SpecificTMValues", Convert.ToDouble(_Value))); }
        public bool IsSpecificTMValuesInitialized() { return this.m_SpecificTMValues != null; }

        public void ActivateTMTransitionZones(FunctionParameter<double> _Value) { this.m_ActivateTMTransitionZones = _Value; }
        public void ActivateTMTransitionZones(double _Value) { this.ActivateTMTransitionZones(new FunctionParameter<double>("ActivateTMTransitionZones", _Value)); }
        public bool IsActivateTMTransitionZonesInitialized() { return this.m_ActivateTMTransitionZones != null; }

        public void ActivateTMBrakingZones(FunctionParameter<double> _Value) { this.m_ActivateTMBrakingZones = _Value; }
        public void ActivateTMBrakingZones(bool _Value) { this.ActivateTMBrakingZones(new FunctionParameter<double>("ActivateTMBrakingZones", Convert.ToDouble(_Value))); }
        public bool IsActivateTMBrakingZonesInitialized() { return this.m_ActivateTMBrakingZones != null; }
    }
}
