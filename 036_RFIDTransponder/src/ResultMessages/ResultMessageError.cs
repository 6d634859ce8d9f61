using RFID.Transponder.Errors;

namespace RFID.Transponder.ResultMessages
{
    /// <summary>
    /// A reply that reports an error of the reader or tag.
    /// </summary>
    public class ResultMessageError : ResultMessageBase
    {
        public Error Error { get; private set; }

        /// <summary>
        /// The error as text, for display.
        /// </summary>
        public string TextException => Error == null ? Acknowledgement : Error.ToString();

        public void UpdateFromTransponderException(Error _Error)
        {
            Error = _Error;
        }
    }
}
