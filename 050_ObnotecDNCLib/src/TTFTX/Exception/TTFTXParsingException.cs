using System;

namespace Obnotec.DNCLib.TTFTX.Exception
{
    /// <summary>
    ///     Displays an error that occurred when parsing a TTFTX file.
    /// </summary>
    public partial class TTFTXParsingException : System.Exception
    {
        /// <summary>
        ///     Initializes a new <see cref="TTFTXParsingException" /> .
        /// </summary>
        /// <param name="_Message">A message that describes the error.</param>
        public TTFTXParsingException(String _Message) : base(_Message)
        {
        }
    }
}
