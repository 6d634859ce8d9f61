using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Polygoning
{
    /// <summary>
    /// Exception for a parameter of the polygoning functions that is wrong or missing.
    /// </summary>
    public class InterpreterBadParameterException : InterpreterException
    {
        public InterpreterBadParameterException(string _Message, object[] _Values)
            : base(_Message, _Values)
        {
        }
    }

    /// <summary>
    /// Stand-in for the packed G-code instruction constants the polygoning functions read; the values are not part of the source,
    /// so every read throws.
    /// </summary>
    internal static class GCodeInstructionsConstants
    {
        internal static class DirectionOfRotation
        {
            internal static int CW_DinSyntaxNumber
            {
                get { throw new System.NotSupportedException("Packed value CW_DinSyntaxNumber is not available."); }
            }
        }
    }
}
