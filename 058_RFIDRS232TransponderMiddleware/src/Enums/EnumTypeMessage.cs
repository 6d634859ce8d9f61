namespace RFID.RS232.TransponderMiddleware.Enums
{
    /// <summary>
    /// Перечисление типов сообщений
    /// </summary>
    public enum EnumTypeMessage
    {
        /// <summary>
        /// Сообщение о подключении
        /// </summary>
        Connect,

        /// <summary>
        /// Сообщение об отключении
        /// </summary>
        Disconnect,

        /// <summary>
        /// Сообщение об ответе на комманду
        /// </summary>
        ResponseCommand,

        /// <summary>
        /// Сообщение об ошибке
        /// </summary>
        Error,

        /// <summary>
        /// Неизвестное сообщение
        /// </summary>
        Unknown
    }
}
