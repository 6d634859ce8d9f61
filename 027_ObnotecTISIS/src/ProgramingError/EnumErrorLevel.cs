namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// Warning is zero, so an unset level reads as Warning.
    /// </summary>
    public enum EnumErrorLevel
    {
        Warning = 0,
        Error = 1,
        // The succession checker's names for the two levels.
        WARNING = Warning,
        ERROR = Error,
    }
}
