namespace Obnotec.TISIS.Services.Focas.Configuration
{
    /// <summary>
    /// HSSB is 0 and Ethernet 1, by declaration order.
    /// </summary>
    public enum EnumNCConnectionType
    {
        HSSB,
        Ethernet
    }

    public enum EnumNCState
    {
        On,
        Busy,
        NoAnswer
    }
}
