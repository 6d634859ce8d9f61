namespace RFID.Transponder.Properties
{
    /// <summary>
    /// The library's user settings, with their default values.
    /// </summary>
    public sealed class Settings
    {
        private static readonly Settings s_Default = new Settings();

        public static Settings Default => s_Default;

        /// <summary>
        /// The reader configuration has been accepted once.
        /// </summary>
        public bool ConfigurationAccepted { get; set; } = false;

        /// <summary>
        /// Result Open gives when the reader is already open.
        /// </summary>
        public bool DisplayConnected { get; set; } = true;

        /// <summary>
        /// EnumKeyMode of the reader.
        /// </summary>
        public int Transponder_Key_Mode { get; set; } = 0;

        public bool Transponder_Info_Text { get; set; } = false;

        public bool Transponder_Echo { get; set; } = false;

        /// <summary>
        /// EnumMADVersion of new cards.
        /// </summary>
        public int Mad_Version { get; set; } = 1;

        /// <summary>
        /// EnumKeyType of new cards.
        /// </summary>
        public int KeyType { get; set; } = 0;

        public int ConfigV2 { get; set; } = 0;

        /// <summary>
        /// EnumCardType of new cards.
        /// </summary>
        public int TagType { get; set; } = 1;

        public int IsSecurityCheckerNFC { get; set; } = 0;

        public int MustWriteOnCardNFC { get; set; } = 0;

        /// <summary>
        /// Pause before a card operation, in milliseconds.
        /// </summary>
        public int WaitingTimeSleep { get; set; } = 100;
    }
}
