// Members the PELDANIX part of SwissDT26NCE_SISO (SyntaxAnalyzer/Language/SwissDt26_S/SwissDT26NCE_SISO*.cs) calls
// that stand nowhere under these names. Throwing member (target not determined): SwissDT26NCE_SISO.Dictionary.
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO
    {
        /// <summary>
        /// The value of a parameter the block did not give (SwissDT26NCE_SISO.DecodeG800Function.cs, the chip breaker's real parameters): the
        /// defaults are not in the source, so the parameter of that name is returned as the base language makes it.
        /// </summary>
        private FunctionParameter<double> GetDefaultParameterValue(string _Name)
        {
            return GetDefaultFunctionParameter<double>(_Name);
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Value text of the wrapped code element as written in the program.</summary>
        public string OriginalValue { get { return this.CodeElement.Value.Value; } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public static class FunctionPropertyValues
    {
        extension(SimpleFunction _Function)
        {
            /// <summary>
            /// Gives the function a decoded parameter: sets the function's parameter property of that name (as
            /// TMCISOLanguageBase's SetFunctionParameterValue does). The line is the one of the element the parameter was
            /// read from, which the parameter carries by its code element.
            /// </summary>
            public void SetPropertyValue<T>(string _Name, FunctionParameter<T> _Parameter, int _LineNumber)
            {
                _Function.GetType().GetProperty(_Name).SetValue(_Function, _Parameter);
            }

            /// <summary>Gives the function a parameter: sets the function's parameter property of that name.</summary>
            public void SetPropertyValue(string _Name, FunctionParameter _Parameter)
            {
                _Function.GetType().GetProperty(_Name).SetValue(_Function, _Parameter);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    // The chip breaker's parameters SwissDT26NCE_SISO.DecodeG800Function.cs (G965) tests for a value before writing their defaults.
    public partial class ChipsBreakerFunction
    {
        public FunctionParameter<double> InPositionScopeECAM_ZeroPosBackSpindle { get; set; }
        public FunctionParameter<double> DistanceForFullMovementOfChipBreaker { get; set; }
        public FunctionParameter<double> FinalLapPauseAfterStartingRotationUntilStopping { get; set; }
        public FunctionParameter<double> WaitingForBackChuckToTightenUntilMainSpindleReleases { get; set; }
        public FunctionParameter<double> VacuumStarTime { get; set; }
        public FunctionParameter<double> MainSpindleReleaseDelayUntilBackChuckTightens { get; set; }
        public FunctionParameter<double> ChipBreakingActuationTime_BackSpindle { get; set; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO
    {
        /// <summary>
        /// The dialect's G933 table by address (SwissDT26NCE_SISO.MAuxFunctionsToolParameters.cs): the word each address is written as, and the value
        /// the cycle takes when the block does not give it. Its entries are not in the source.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, string> Dictionary
        {
            get { throw new System.NotSupportedException("SwissDT26NCE_SISO.Dictionary: target not determined"); }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    public static class FunctionParameterSet
    {
        /// <summary>True when the parameter is programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
        public static bool IsFunctionParameterSet(this FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>True when the decoded parameter is programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
        public static bool IsFunctionParameterSet<T>(this DecodedParameter<T> _Parameter)
        {
            return _Parameter != null && _Parameter.Parameter != null && _Parameter.Parameter.HasValue;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    // The G933 words SwissDT26NCE_SISO.MAuxFunctionsToolParameters.cs writes with the value the cycle takes when the block does not give it
    // (a parameter with that value and no address, as DecodedParameter makes a default value).
    public partial class ThreadingCycle
    {
        public void C(double _Value) { this.C(new FunctionParameter<double>(null, _Value)); }
        public void Q(double _Value) { this.Q(new FunctionParameter<double>(null, _Value)); }
        public void H(int _Value) { this.H(new FunctionParameter<int>(null, _Value)); }
        public void J(int _Value) { this.J(new FunctionParameter<int>(null, _Value)); }
        public void R(double _Value) { this.R(new FunctionParameter<double>(null, _Value)); }
        public void D(double _Value) { this.D(new FunctionParameter<double>(null, _Value)); }
        public void K(int _Value) { this.K(new FunctionParameter<int>(null, _Value)); }
    }
}
