namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>
    /// Positions start at zero, so inserting a member shifts every later stored value.
    /// </summary>
    public enum EnumAxisDirection
    {
        X,
        Y,
        Z,
        A,
        B,
        C,
        XB,
        CT,
        CB,
        // Directions of the high (H) and low (L) turret axes, as the analyzer's functions name them.
        XH,
        YH,
        ZH,
        XL,
        YL,
        ZL,
        XPZL,
        ZPZL,
        XPZP,
        ZPZP,
        // No axis direction, a freed axis slot, and the positive and negative side of a shared axis, as the analyzer's
        // axis-switching functions name them.
        NoDirection,
        Free,
        Positive,
        Negative,
        // Directions of the U, V and W axes, as the 2D plot names them.
        U,
        V,
        W,
        // A positive axis or one without direction, as the post-processor cycles (G935_PP_WaveTurning) filter an axis.
        PositiveOrBlank,
        // Directions the DECO and EvoDECO ISO machine plug-ins give their axes (group B).
        NX,
        C_Elevation,
        Out,
        In,
        Forward,
        Clockwise,
        Indexed,
        Side,
        InverseA,
        Circular,
        Direct,
        Reverse,
        FromHeadstockOrth,
        BothDirections,
        MainCs,
        VerticalOrth,
        Right,
        Counterclockwise,
        // Directions as the Swiss DT13 and ST26 machines (plug-ins 031, 046, 089) name them.
        Left,
        Back,
        Front,
        Up,
        XY,
        ZX,
        YZX,
        YToFront,
        ZToLeft,
        YToBack,
        AngularDirection,
        IsoToTAxis,
        WToIsoAxis,
        FlatAxis,
        SpindleAxis,
        RotationAxis,
        // Direction of the C1/C3 linear axes of the SwissDECO 36 9 Base, as it names it.
        RIGHT,
        Rear,
        Down,
        Center,
        LeftClockwise,
        HORIZONTAL,
        VERTICAL,
        REVERSING,
        STRAIGHT,
        // The operation dialog's directions of an axis drawn out of the plane, upward and downward.
        UpOut,
        DownOut
    }
}
