namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// The error level under the name the error list control counts it by; same values as
    /// EnumErrorLevel.
    /// </summary>
    public enum Severity
    {
        Warning = EnumErrorLevel.Warning,
        Error = EnumErrorLevel.Error,
    }

    public abstract partial class ProgramingErrorBase
    {
        /// <summary>ErrorLevel as a Severity.</summary>
        public Severity Severity
        {
            get { return (Severity)this.ErrorLevel; }
        }
    }
}
