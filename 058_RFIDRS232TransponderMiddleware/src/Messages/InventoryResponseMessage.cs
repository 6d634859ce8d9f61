using RFID.RS232.TransponderMiddleware.Enums;

namespace RFID.RS232.TransponderMiddleware.Messages.InventoryResponseMessage
{
    /// <summary>
    /// The reader's report that a tag entered or left its field; Content is the tag's name.
    /// </summary>
    public class InventoryResponseMessage : MessageBase
    {
        public InventoryResponseMessage(EnumConnectionType _ConnectionType, string _TransponderName)
            : base(_ConnectionType == EnumConnectionType.EnumHasConnected ? EnumTypeMessage.Connect : EnumTypeMessage.Disconnect, _TransponderName)
        {
            ConnectionType = _ConnectionType;
        }

        public EnumConnectionType ConnectionType { get; private set; }

        public string TransponderName => Content;
    }
}
