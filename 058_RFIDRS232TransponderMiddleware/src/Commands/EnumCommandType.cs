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
        /// Другие команды
        /// </summary>
        Other
    }
}
