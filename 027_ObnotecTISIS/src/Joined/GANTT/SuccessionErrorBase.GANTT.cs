namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// The names under which the succession view folds the check's errors per link: the link key
    /// (as <c>ProgramSuccessionLink.ID</c>: source number high, destination number low), the
    /// severity and the message.
    /// </summary>
    public abstract partial class SuccessionErrorBase
    {
        public long LinkId
        {
            get
            {
                int lSource = SourceProgram != null ? SourceProgram.Number : 0;
                int lDestination = DestinationProgram != null ? DestinationProgram.Number : 0;
                return ((long)lSource << 32) | (uint)lDestination;
            }
        }

        /// <summary>The error level as a <see cref="Severity"/>.</summary>
        public Severity ErrorSeverity
        {
            get { return Severity; }
        }

        /// <summary>The error's text (<see cref="ProgramingErrorBase.ErrorMessage"/>).</summary>
        public string Message
        {
            get { return ErrorMessage; }
        }
    }
}
