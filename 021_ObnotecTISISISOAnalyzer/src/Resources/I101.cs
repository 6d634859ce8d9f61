namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>
    /// Keys of the function and parameter names of the drilling cycles. Each key is the name of
    /// its resource entry (the same names other functions write as string literals); the texts
    /// themselves are looked up by that name.
    /// </summary>
    internal static class I101
    {
        internal const string C = nameof(C);
        internal const string H = nameof(H);
        internal const string ISOAnalyzerFrontDrillingCycleBottomHoleDwellDescription = nameof(ISOAnalyzerFrontDrillingCycleBottomHoleDwellDescription);
        internal const string ISOAnalyzerFrontDrillingCycleBottomHoleDwellName = nameof(ISOAnalyzerFrontDrillingCycleBottomHoleDwellName);
        internal const string ISOAnalyzerFrontDrillingCycleFunctionDescription = nameof(ISOAnalyzerFrontDrillingCycleFunctionDescription);
        internal const string ISOAnalyzerFrontDrillingCycleFunctionName = nameof(ISOAnalyzerFrontDrillingCycleFunctionName);
        internal const string ISOAnalyzerFrontDrillingCycleFunctionShortName = nameof(ISOAnalyzerFrontDrillingCycleFunctionShortName);
        internal const string ISOAnalyzerFrontDrillingCycleHolePositionZDescription = nameof(ISOAnalyzerFrontDrillingCycleHolePositionZDescription);
        internal const string ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionDescription = nameof(ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionDescription);
        internal const string ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName = nameof(ISOAnalyzerFrontDrillingCycleMoveFromInitialPositionName);
        internal const string ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription = nameof(ISOAnalyzerFrontDrillingCycleRepetitionNumberDescription);
        internal const string ISOAnalyzerFrontDrillingCycleRepetitionNumberName = nameof(ISOAnalyzerFrontDrillingCycleRepetitionNumberName);
        internal const string ISOAnalyzerFrontDrillingCycleStartedPositionDescription = nameof(ISOAnalyzerFrontDrillingCycleStartedPositionDescription);
        internal const string ISOAnalyzerFrontDrillingCycleValueOnePassDescription = nameof(ISOAnalyzerFrontDrillingCycleValueOnePassDescription);
        internal const string ISOAnalyzerFrontDrillingCycleValueOnePassName = nameof(ISOAnalyzerFrontDrillingCycleValueOnePassName);
        internal const string ISOAnalyzerMoveFunctionFeedName = nameof(ISOAnalyzerMoveFunctionFeedName);
        internal const string U = nameof(U);
        internal const string W = nameof(W);
        internal const string X = nameof(X);
        internal const string Z = nameof(Z);
    }
}
