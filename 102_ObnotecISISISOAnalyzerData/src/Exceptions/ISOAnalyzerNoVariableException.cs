using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Exceptions
{
    /// <summary>
    /// Raised when the value of a function parameter is read while the parameter holds none.
    /// </summary>
    public class ISOAnalyzerNoVariableException : ISOAnalyzerException
    {
        public ISOAnalyzerNoVariableException(String _Message, Object[] _Values = null) : base(_Message, _Values)
        {
        }
    }
}
