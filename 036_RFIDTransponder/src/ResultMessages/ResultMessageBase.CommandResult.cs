using RFID.RS232.TransponderMiddleware.Commands;
using RFID.Transponder.Transponders.Enums;

namespace RFID.Transponder.ResultMessages
{
    public abstract partial class ResultMessageBase
    {
        /// <summary>
        /// Kind of outcome: an error, or which kind of command the reader accepted.
        /// </summary>
        public EnumCommandResult CommandResult
        {
            get
            {
                if (this is ResultMessageError || Command == null)
                    return EnumCommandResult.Error;
                if (Command.Name == Tags.Mifare.Classic.MifareCommandExtensions.COMMAND_WRITE_KEY)
                    return EnumCommandResult.KeyWriteSuccess;
                switch (Command.Type)
                {
                    case EnumCommandType.Mifare_Read_Range:
                    case EnumCommandType.READ_BLOCK:
                        return EnumCommandResult.MifareReadAllBlocksOK;
                    case EnumCommandType.Mifare_Read:
                    case EnumCommandType.Read:
                        return EnumCommandResult.ReadBlockOperationOK;
                    default:
                        return EnumCommandResult.Operation_OK;
                }
            }
        }
    }
}
