using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    /// <summary>Whether the TMC decoder (TMCISOLanguageBase.StopAnticipatedAndExtractionPart.cs) read X, Y and Z from the line: the value holds a value.</summary>
    public partial class StopAnticipated
    {
        public bool IsUsedX { get { return IsGiven(this.X); } }

        public bool IsUsedY { get { return IsGiven(this.Y); } }

        public bool IsUsedZ { get { return IsGiven(this.Z); } }

        private static bool IsGiven<T>(DecodedValue<T> _Value)
        {
            return _Value != null && _Value.Parameter != null && (_Value.Parameter.HasValue || ((FunctionParameter)_Value.Parameter).Value != null);
        }
    }
}
