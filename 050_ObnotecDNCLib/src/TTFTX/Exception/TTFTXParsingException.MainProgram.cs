namespace Obnotec.DNCLib.TTFTX.Exception
{
    public partial class TTFTXParsingException
    {
        /// <summary>
        ///     The resource key of the error text: the message the exception was made with.
        /// </summary>
        public string ResourceKey
        {
            get { return Message; }
        }
    }
}
