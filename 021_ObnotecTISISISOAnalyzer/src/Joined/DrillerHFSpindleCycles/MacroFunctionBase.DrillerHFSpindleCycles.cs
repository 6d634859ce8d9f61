// Members the machine variants of the cycles (G946_EvoDECO10, G948) call on their macro base that it does not declare.
// G946 names its parameters by their MacroParameters ParameterName, which the block does not store: the letter is the
// KeyName declared beside it. Each other member forwards to what the post-processor sibling of the same cycle does at
// the same step (G946_PP_EvoDECO10, G948_PP).
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>Program letter (KeyName) the function's MacroParameters attributes declare for the parameter name.</summary>
        private string MacroParameterLetter(string _ParameterName)
        {
            return GetType().GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().First(p => p.ParameterName == _ParameterName).KeyName;
        }

        /// <summary>True when the named parameter's letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool ParametersProvided(string _ParameterName) { return ParameterHasValue(MacroParameterLetter(_ParameterName)); }

        /// <summary>
        /// Reads the named integer parameter within [min, max] (<see cref="IntArgumentInitialyzer"/> on its letter). Every
        /// caller passes the third flag as true; what its false case changes is not shown.
        /// </summary>
        protected void GetParameterValue(ref int _Value, string _ParameterName, bool _Optional, bool _Absolute, bool _Flag, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            IntArgumentInitialyzer(ref _Value, MacroParameterLetter(_ParameterName), _Optional, _Absolute, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>Drives a PLC output: the M-code the post-processor sibling writes for the same action (<see cref="MCode"/>).</summary>
        protected void ConnectToPLC(int _Output) { MCode(_Output); }

        /// <summary>Binds a new cycle instance to the code element it was created from (G948).</summary>
        protected void DefaultInitialization(CodeElement _FunctionCodeElement) { AssociateToCodeElement(_FunctionCodeElement); }

        /// <summary>
        /// Opening step before the parameters are read; the post-processor sibling (G948_PP) pushes the modal state there
        /// (<see cref="PushModalState"/>), matched by <see cref="FinishFunction"/>.
        /// </summary>
        protected void CheckParametersToInterpreter() { PushModalState(); }

        /// <summary>Closing step after the outputs are set: restores the modal state pushed at the start (<see cref="PopModalState"/>).</summary>
        protected void FinishFunction() { PopModalState(); }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool IsDefined(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Reads the integer letter into <paramref name="_Value"/>, 0 when it is absent. The error and warning texts list
        /// the accepted values; no caller shows when either is raised.
        /// </summary>
        protected void GetMacroParameter(string _Letter, out int _Value, string _ErrorText, string _WarningText)
        {
            _Value = 0;
            if (ParameterHasValue(_Letter))
            {
                _Value = ParameterValue<int>(_Letter);
            }
        }

        /// <summary>Sets an analogical exit from its three values, as one block of three M-codes (<see cref="ThreeMCode"/>, G948_PP).</summary>
        protected void ActivateAnalogicalExit(int _X, int _V, int _A) { ThreeMCode(_X, _V, _A); }
    }
}
