using System;
using RFID.RS232.TransponderMiddleware.Enums;
using RFID.RS232.TransponderMiddleware.Messages.InventoryResponseMessage;

namespace RFID.RS232.TransponderMiddleware.Messages
{
    /// <summary>
    /// One line sent by the reader. The first word tells the kind of message, the rest is its
    /// content as the reader sent it (RFC 1342 encoded text):
    /// "TAG+ name" a tag entered the field, "TAG-" it left, "ACK text" the reply to the last
    /// command, "ERR text" the reader could not run the last command.
    /// </summary>
    public class MessageBase
    {
        public const string PREFIX_TAG_CONNECTED = "TAG+";
        public const string PREFIX_TAG_DISCONNECTED = "TAG-";
        public const string PREFIX_ACKNOWLEDGEMENT = "ACK";
        public const string PREFIX_ERROR = "ERR";

        public MessageBase(EnumTypeMessage _Type, string _Content)
        {
            Type = _Type;
            Content = _Content;
        }

        public EnumTypeMessage Type { get; private set; }

        public string Content { get; private set; }

        /// <summary>
        /// Reads one line of the reader; a line of no known kind gives an Unknown message that
        /// carries the whole line.
        /// </summary>
        public static MessageBase Parse(string _Line)
        {
            string lLine = _Line.Trim();
            int lSpace = lLine.IndexOf(' ');
            string lPrefix = lSpace < 0 ? lLine : lLine.Substring(0, lSpace);
            string lContent = lSpace < 0 ? string.Empty : lLine.Substring(lSpace + 1);

            switch (lPrefix)
            {
                case PREFIX_TAG_CONNECTED:
                    return new InventoryResponseMessage.InventoryResponseMessage(EnumConnectionType.EnumHasConnected, lContent);
                case PREFIX_TAG_DISCONNECTED:
                    return new InventoryResponseMessage.InventoryResponseMessage(EnumConnectionType.EnumConnectionClosed, lContent);
                case PREFIX_ACKNOWLEDGEMENT:
                    return new MessageBase(EnumTypeMessage.ResponseCommand, lContent);
                case PREFIX_ERROR:
                    return new MessageBase(EnumTypeMessage.Error, lContent);
                default:
                    return new MessageBase(EnumTypeMessage.Unknown, lLine);
            }
        }
    }
}
