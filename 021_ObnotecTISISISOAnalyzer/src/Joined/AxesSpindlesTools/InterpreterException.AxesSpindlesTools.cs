using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>Members the axis, spindle and tool functions call on an error that InterpreterException does not declare.</summary>
    public partial class InterpreterException
    {
        /// <summary>Locates the error at the code element of an axis-switch parameter.</summary>
        public void SetPositionData(SwitchingAxisParameter _Parameter)
        {
            this.CodeElement = _Parameter != null ? _Parameter.CodeElement : null;
        }
    }
}
