namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Values are distinct single bits, so planes can be combined and tested with bitwise flags.
    /// </summary>
    public enum EnumISOPlane
    {
        None = 0x0,
        XY = 0x1,
        ZX = 0x2,
        YZ = 0x4,
        XC = 0x8,
        CY = 0x10,
        ZC = 0x20,
        CZ = 0x40,
        // Planes of the W axis, named by their two axes and the third one.
        XWY = 0x80,
        WYX = 0x100,
        ZWX = 0x200,
        WZX = 0x400
    }
}
