namespace RFID.RS232.TransponderMiddleware.Enums
{
    /// <summary>
    /// Перечисление типов соединений
    /// </summary>
    public enum EnumConnectionType
    {
        /// <summary>
        /// Подключиться и установить соединение
        /// </summary>
        EnumHasConnected,

        /// <summary>
        /// Отключиться
        /// </summary>
        EnumConnectionClosed
    }
}
