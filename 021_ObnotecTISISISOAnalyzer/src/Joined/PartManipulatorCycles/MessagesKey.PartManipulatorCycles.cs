namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>
    /// Keys of the texts the G923 post-processor extractor names through nameof (its function and parameter
    /// names, its axis-type warnings); the key names are the texts' resource names.
    /// </summary>
    internal enum MessagesKey
    {
        ISOAnalyzerG923PartManipulatorManagement,
        ISOAnalyzerG923_EjectorStateName,
        ISOAnalyzerG923_EjectorStateDescription,
        ISOAnalyzerG923_DwellAfterPneumaticActionName,
        ISOAnalyzerG923_DwellAfterPneumaticActionDescription,
        ISOAnalyzerG923_AxisTypeNotOptioned,
        ISOAnalyzerG923_AxisTypeNotAvailable
    }
}
