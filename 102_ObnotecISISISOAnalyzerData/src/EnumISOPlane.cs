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
        WZX = 0x400,
        // Planes of the high (H) and low (L) turrets and the X/Z-plus planes the analyzer's
        // functions switch between.
        XYH = 0x800,
        XZH = 0x1000,
        YZH = 0x2000,
        XYL = 0x4000,
        XZL = 0x8000,
        YZL = 0x10000,
        YXL = 0x20000,
        ZXL = 0x40000,
        ZYL = 0x80000,
        XPZPS = 0x100000,
        XPZPSN = 0x200000
    }
}
