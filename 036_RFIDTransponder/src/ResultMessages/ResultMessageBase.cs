using RFID.RS232.TransponderMiddleware.Commands;

namespace RFID.Transponder.ResultMessages
{
    /// <summary>
    /// Outcome of one command sent to the reader: the command and the reader's decoded reply.
    /// </summary>
    public abstract partial class ResultMessageBase
    {
        public CommandBase Command { get; private set; }

        /// <summary>
        /// The reader's reply, decoded from RFC 1342.
        /// </summary>
        public string Acknowledgement { get; private set; }

        public void UpdateFromISerialWrite(CommandBase _Command)
        {
            Command = _Command;
        }

        public virtual void UpdateFromIAcknowledgement(string _Acknowledgement)
        {
            Acknowledgement = _Acknowledgement;
        }
    }
}
