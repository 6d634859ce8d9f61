namespace Obnotec.TISIS.FileDataInfo
{
    /// <summary>
    /// Starts at 1, so default(EnumFileSizeDataType) is 0 and matches no member.
    /// </summary>
    public enum EnumFileSizeDataType
    {
        Byte = 1,
        KiloByte = 2,
        MegaByte = 3,
        GigaByte = 4,
        TeraByte = 5,

        // Named by the main program's converters.
        eoOctect = Byte,
        eoGigaOctet = GigaByte
    }
}
