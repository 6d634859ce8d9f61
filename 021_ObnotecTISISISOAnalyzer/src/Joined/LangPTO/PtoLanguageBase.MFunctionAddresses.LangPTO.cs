// The addresses the PTO M14x decoder (PtoLanguageBase.DecodeM14xPTOFunction.cs) sorts a block's words by, and the messages of its syntax errors.
// The function's own address is the M its name (DecodeM14xPTOFunction) spells. The six parameter addresses, the prefix of an
// invalid address and the message texts are not in the source: reading one throws, like the other hidden readers.
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    public partial class PtoLanguageBase
    {
        private static string M14xTextNotAvailable(string _Name) { throw new NotSupportedException(_Name + " is not available."); }

        /// <summary>Address of the M14x function itself.</summary>
        private const string PtoFunctionAddress = "M";

        /// <summary>Addresses of the parameters of an M14x function: not in the source.</summary>
        private static string PtoParameterAddress1 { get { return M14xTextNotAvailable("PtoParameterAddress1"); } }
        private static string PtoParameterAddress2 { get { return M14xTextNotAvailable("PtoParameterAddress2"); } }
        private static string PtoParameterAddress3 { get { return M14xTextNotAvailable("PtoParameterAddress3"); } }
        private static string PtoParameterAddress4 { get { return M14xTextNotAvailable("PtoParameterAddress4"); } }
        private static string PtoParameterAddress5 { get { return M14xTextNotAvailable("PtoParameterAddress5"); } }
        private static string PtoParameterAddress6 { get { return M14xTextNotAvailable("PtoParameterAddress6"); } }

        /// <summary>Start of an address that is not valid in an M14x block: not in the source.</summary>
        private static string InvalidAddressPrefix { get { return M14xTextNotAvailable("InvalidAddressPrefix"); } }

        /// <summary>Messages of the PTO syntax errors: not in the source.</summary>
        private static partial class Resources
        {
            internal static string SyntaxError_InvalidCloseCode { get { return M14xTextNotAvailable("Resource SyntaxError_InvalidCloseCode"); } }
            internal static string SyntaxError_F800Expected { get { return M14xTextNotAvailable("Resource SyntaxError_F800Expected"); } }
        }
    }
}
