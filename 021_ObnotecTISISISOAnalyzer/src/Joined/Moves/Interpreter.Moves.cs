namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    public partial class Interpreter
    {
        /// <summary>Message keys of the interpretation errors raised by the functions.</summary>
        public static class ParseErrors
        {
            /// <summary>The function cannot interpret the code it was given.</summary>
            public const string InvalidInterpretation = nameof(InvalidInterpretation);
        }
    }
}
