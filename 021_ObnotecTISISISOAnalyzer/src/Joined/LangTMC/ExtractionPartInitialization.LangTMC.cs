using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>
    /// Whether the TMC decoder (TMCISOLanguageBase.StopAnticipatedAndExtractionPart.cs) read X, Y, C and the anticipation from the line: the value holds
    /// a value.
    /// </summary>
    public partial class ExtractionPartInitialization
    {
        public bool IsUsedX { get { return IsGiven(this.X); } }

        public bool IsUsedY { get { return IsGiven(this.Y); } }

        public bool IsUsedC { get { return IsGiven(this.C); } }

        public bool IsUsedAnticipation { get { return IsGiven(this.Anticipation); } }

        private static bool IsGiven<T>(DecodedValue<T> _Value)
        {
            return _Value != null && _Value.Parameter != null && (_Value.Parameter.HasValue || ((FunctionParameter)_Value.Parameter).Value != null);
        }
    }
}
