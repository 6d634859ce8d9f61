/*
 * Syntax-stage exception whose constructors pass either nothing, or a message plus optional values
 * (null when omitted), to the base exception.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions {
    public partial class SyntaxException : ISOAnalyzerException {
        public SyntaxException() {
        }

        public SyntaxException(string _Message, object[] _Values = null)
            : base(_Message, _Values) {
        }
    }
}
