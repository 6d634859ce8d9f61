namespace RFID.RS232.TransponderMiddleware.Commands
{
    /// <summary>
    /// Перечисление типов комманд
    /// </summary>
    public enum EnumCommandType
    {
        /// <summary>
        /// Команда чтения данных из транспондера
        /// </summary>
        Read,

        /// <summary>
        /// Команда записи данных в транспондер
        /// </summary>
        Write,

        /// <summary>
        /// Команда конфигурации
        /// </summary>
        Configuration,

        /// <summary>
        /// Read one block (Mifare_Read).
        /// </summary>
        Mifare_Read,

        /// <summary>
        /// Read a range of blocks (Mifare_Read_Range).
        /// </summary>
        Mifare_Read_Range,

        /// <summary>
        /// Read the blocks of a sector (directory read).
        /// </summary>
        READ_BLOCK,

        /// <summary>
        /// Write one block.
        /// </summary>
        WriteBlock,

        /// <summary>
        /// Erase a range of blocks.
        /// </summary>
        EraseImage,

        /// <summary>
        /// Block command of the reader's standard command set.
        /// </summary>
        StandardCommand,

        /// <summary>
        /// The reader's dump command (read or write a range of blocks).
        /// </summary>
        ExecuteCommand,

        /// <summary>
        /// Switch the reader to keys sent with the command.
        /// </summary>
        EnumChangeMifareKeyModeCommandByCommand,

        /// <summary>
        /// Switch the reader to keys from its EEPROM.
        /// </summary>
        EnumChangeMifareKeyModeCommandByEeprom,

        /// <summary>
        /// Switch the reader to the key in its temporary store.
        /// </summary>
        EnumChangeMifareKeyModeCommandByTemp,

        /// <summary>
        /// Switch the reader's echo on or off.
        /// </summary>
        EnumDisplInfoEchoOnOff,

        /// <summary>
        /// Switch the reader's info texts on or off.
        /// </summary>
        EnumDisplInfoTextOnOff,

        /// <summary>
        /// Другие команды
        /// </summary>
        Other
    }
}
