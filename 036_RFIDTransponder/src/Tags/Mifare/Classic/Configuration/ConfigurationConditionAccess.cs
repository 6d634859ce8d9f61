namespace RFID.Transponder.Tags.Mifare.Classic.Configuration
{
    /// <summary>
    /// Access bytes written into the trailers when a card is configured.
    /// </summary>
    public static class ConfigurationConditionAccess
    {
        public static string StringConditionAccess => MifareConfiguration.GetDefaultAccessBits().ToHex("");
    }
}
