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
        XPZPSN = 0x200000,
        /// <summary>No plane defined (same as <see cref="None"/>).</summary>
        Undefined = None,
        /// <summary>X-Z plane with Z as first axis.</summary>
        XZ = 0x400000,
        /// <summary>Y-X plane with X as first axis.</summary>
        YX = 0x800000,
        /// <summary>Z-Y plane with Y as first axis.</summary>
        ZY = 0x1000000,
        /// <summary>Polar coordinate plane.</summary>
        Polar = 0x2000000,
        /// <summary>XY plane (<see cref="XY"/>).</summary>
        PlaneXY = XY,
        /// <summary>ZX plane (<see cref="ZX"/>).</summary>
        PlaneZX = ZX,
        /// <summary>YZ plane (<see cref="YZ"/>).</summary>
        PlaneYZ = YZ,
        /// <summary>Plane of the U and V axes.</summary>
        PlaneUV = 0x4000000,
        /// <summary>Plane of the second X and Y axes.</summary>
        PlaneX2Y2 = 0x8000000,
        /// <summary>Plane of the second Z and X axes.</summary>
        PlaneZ2X2 = 0x10000000,
        /// <summary>Plane of the second X and Z axes.</summary>
        PlaneX2Z2 = 0x20000000,
        /// <summary>G17 plane (<see cref="XY"/>).</summary>
        G17_Plane = XY,
        /// <summary>G17.6 plane.</summary>
        G176_Plane = 0x40000000,
        /// <summary>X-Z plane with the C axis.</summary>
        Plane_XZC = 0x400001,
        /// <summary>X-Z plane with the C axis on the lateral slide.</summary>
        Plane_XZC_LateralCarro = 0x400002,
        /// <summary>Plane of the U and V axes (<see cref="PlaneUV"/>), as the 2D plot names it.</summary>
        UV = PlaneUV,
        /// <summary>Plane of the V and W axes.</summary>
        VW = 0x400003,
        /// <summary>Plane of the W and U axes.</summary>
        WU = 0x400004,
        /// <summary>ISO G17 plane (<see cref="XY"/>), as the main program's plot window names it.</summary>
        IsoG17 = XY,
        /// <summary>ISO G18 plane (<see cref="ZX"/>).</summary>
        IsoG18 = ZX,
        /// <summary>ISO G19 plane (<see cref="YZ"/>).</summary>
        IsoG19 = YZ,
        // The operation dialog's names for the G17/G18/G19 planes.
        G17 = XY,
        G18 = ZX,
        G19 = YZ,
        /// <summary>C-X plane: X horizontal, C vertical, as the main program's plot names it.</summary>
        CX = 0x400005,
        /// <summary>Y-C plane: C horizontal, Y vertical, as the main program's plot names it.</summary>
        YC = 0x400006,
        /// <summary>Z-R plane of a turning operation (Z horizontal, radius vertical), as the operation dialog names it.</summary>
        ZR = 0x400007
    }
}
