using RFID.RS232.TransponderMiddleware.Commands;
using RFID.RS232.TransponderMiddleware.Enums;
using RFID.RS232.TransponderMiddleware.Messages;

namespace RFID.RS232.TransponderMiddleware.ResultMessages
{
    /// <summary>
    /// The reader's reply to one command: the acknowledgement as sent (RFC 1342 encoded) and
    /// whether the reader refused the command.
    /// </summary>
    public class CommandResultMessage
    {
        public CommandResultMessage(CommandBase _Command, MessageBase _Message)
        {
            Command = _Command;
            Acknowledgement = _Message.Content;
            IsError = _Message.Type == EnumTypeMessage.Error;
        }

        public CommandBase Command { get; private set; }

        public string Acknowledgement { get; private set; }

        public bool IsError { get; private set; }
    }
}
