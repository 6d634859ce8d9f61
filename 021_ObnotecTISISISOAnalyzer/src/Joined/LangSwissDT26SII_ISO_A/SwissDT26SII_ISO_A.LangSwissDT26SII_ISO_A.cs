// Joins for SwissDT26SII_ISO_A (SyntaxAnalyzer/Language/SwissDT26SII_ISO_A/). Throwing members (target not determined):
// DecodeG805Function, ApplyCutVariableInitialization, ProcessUserSocketCodes (decoders whose body stands nowhere), IsLathe.
// The option keys (rs*) and parameter letters below are hidden texts: they throw, like the holders of Runtime/SWISS/Auto.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT26SII_ISO_A
{
    public partial class SwissDT26SII_ISO_A
    {
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsChipInstallationProcess { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsChipInstallationProcess is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsDeviceChipInclination { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsDeviceChipInclination is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsOpenTailstockFlood { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsOpenTailstockFlood is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsHighPressurePumpFlood { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsHighPressurePumpFlood is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsSteadyPump { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsSteadyPump is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsMovePinHolder { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsMovePinHolder is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsNotTumble { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsNotTumble is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsNotTurnOnBarGuide { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsNotTurnOnBarGuide is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsActivateBarGuide { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsActivateBarGuide is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsTurnOnBarGuideTY { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsTurnOnBarGuideTY is not determined."); } }
        /// <summary>Key of the axis-management option (ApplyCycleParameters2), a hidden text.</summary>
        private static string rsNotTurnOnBarGuideTY { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.rsNotTurnOnBarGuideTY is not determined."); } }
        private static string SpindlePhaseSpindle { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhaseSpindle is not determined."); } }
        private static string SpindlePhaseEccentricityDelta { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhaseEccentricityDelta is not determined."); } }
        private static string SpindlePhaseTolerance { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhaseTolerance is not determined."); } }
        private static string SpindleRotationSpeed { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindleRotationSpeed is not determined."); } }
        private static string SpindlePhaseRatio { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhaseRatio is not determined."); } }
        private static string SpindlePortReleasePulse { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePortReleasePulse is not determined."); } }
        private static string PartPickOffDropCategory { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.PartPickOffDropCategory is not determined."); } }
        private static string SpindlePhasePartPickOff { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhasePartPickOff is not determined."); } }
        private static string SpindlePhasePartPickOffWaitTime { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A.SpindlePhasePartPickOffWaitTime is not determined."); } }
        private static string _defaultValue { get { throw new NotSupportedException("The value of SwissDT26SII_ISO_A._defaultValue is not determined."); } }

        /// <summary>The parameter a block did not give, under its name (the defaults of the G933 decoder).</summary>
        private static FunctionParameter<T> GetFunctionValue<T>(string _Name) { return GetDefaultFunctionParameter<T>(_Name); }

        /// <summary>Whether the enabled features make the machine a lathe (the tool-change M codes of GetLanguageSpecificMAuxFunctions).</summary>
        private static bool IsLathe(FeaturesManagementBase _Features) { throw new NotSupportedException("SwissDT26SII_ISO_A.IsLathe: target not determined"); }

        /// <summary>The initialisation the channel set-ups share: the channel the program set-up belongs to (as SwissDT13_EISO's G900 decoders set it).</summary>
        private void DecodeG900BaseInitialisation(ProgramInitialisationCuttingC1 _Function, int _Channel)
        {
            _Function.Channel = _Channel;
        }

        /// <summary>The initialisation the channel set-ups share: the channel the program set-up belongs to.</summary>
        private void DecodeG900BaseInitialisation(ProgramInitialisationCounterSpindleChannel _Function, int _Channel)
        {
            _Function.Channel = _Channel;
        }

        private void DecodeG805Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT26SII_ISO_A.DecodeG805Function: target not determined"); }

        private void ApplyCutVariableInitialization(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT26SII_ISO_A.ApplyCutVariableInitialization: target not determined"); }

        private void ProcessUserSocketCodes(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext) { throw new NotSupportedException("SwissDT26SII_ISO_A.ProcessUserSocketCodes: target not determined"); }
    }

    /// <summary>A parameter kept as its name, its value and the code element it was read from (ManageWithoutMaterial.SpindlePortReleasePulse).</summary>
    public sealed class MathExpressionSubset
    {
        public MathExpressionSubset(string _Name, double _Value, global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _Element)
        {
            this.Name = _Name;
            this.Value = _Value;
            this.Element = _Element;
        }

        public string Name { get; }
        public double Value { get; }
        public global::Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement Element { get; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    internal static partial class Constants
    {
        /// <summary>Defaults of the programmed functions' parameters (SwissDT26SII_ISO_A.DecodeG800Function: the tool appliance zero points).</summary>
        internal static class ProgramedFunctionsConstants
        {
            /// <summary>The parameter a block did not give, under its name.</summary>
            internal static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return new FunctionParameter<T>(_Name); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    public partial class PartPickOff
    {
        /// <summary>The drop category of the picked-off part.</summary>
        public string PartPickOffDropCategory { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    public partial class ThreadingCycle
    {
        /// <summary>Word R read as an integer (SwissDT26SII_ISO_A's G933 decoder), kept as the real word R.</summary>
        public void R(FunctionParameter<int> _Value)
        {
            this.R(_Value == null ? null : new FunctionParameter<double>(_Value.ParameterName, _Value.Value, _Value.CodeElement));
        }
    }
}
