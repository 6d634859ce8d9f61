
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking.EvoDecoISO
{
    /// <summary>Checks of the parameters of a locking command: they apply to the code element of the command.</summary>
    public class ParameterCheckLocking
    {
        public ParameterCheckLocking(SimpleFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Command whose parameters are checked.</summary>
        public SimpleFunction Function { get; private set; }
    }

    /// <summary>Names under which the EvoDeco unlocking commands set up the locking function they run.</summary>
    internal static class TmcLockingNames
    {
        extension(LockingFunctionBase _Function)
        {
            /// <summary>Runs the locking function on the code element and block of the checked command.</summary>
            internal void SetParameterCheck(ParameterCheckLocking _Check)
            {
                _Function.CodeElement = _Check.Function.CodeElement;
                _Function.Block = _Check.Function.Block;
            }

            /// <summary>Name of the first axis of the pair (<see cref="LockingFunctionBase.FirstParameter"/>).</summary>
            internal void SetFirstAxis(string _AxisName)
            {
                _Function.FirstParameter = _AxisName;
            }

            /// <summary>Name of the second axis of the pair (<see cref="LockingFunctionBase.SecondParameter"/>).</summary>
            internal void SetSecondAxis(string _AxisName)
            {
                _Function.SecondParameter = _AxisName;
            }
        }
    }
}
