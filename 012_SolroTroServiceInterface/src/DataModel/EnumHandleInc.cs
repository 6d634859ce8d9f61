namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Bit values without Flags; a combined value prints as a number.
    /// </summary>
    public enum EnumHandleInc
    {
        None = 0,
        INC_x1 = 1 << 0,
        INC_x10 = 1 << 1,
        INC_x100 = 1 << 2,
        INC_x1K = 1 << 3,

        // Named by the main program's converters. The next bits.
        HANDLEINC6 = 1 << 4,
        HANDLEINC7 = 1 << 5,
        HANDLEINC8 = 1 << 6,
        HANDLEINC9 = 1 << 7
    }
}
