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
        NoAnswer,

        /// <summary>
        /// The name ProgramTransferFeature gives the connected state (On)
        /// </summary>
        ValidConnection = On,

        OFF = 3,
        MD = 4,
        MDMT = 5,
        /// <summary>
        /// The name the SDF view gives the connected state (On)
        /// </summary>
        Ok = On
    }
}
