namespace Obnotec.TISIS.Keyboard.ExternalInterface
{
    /// <summary>
    /// Member order sets the underlying values; reordering changes what WCF sends.
    /// </summary>
    public enum EnumKeyboardMode
    {
        Iso,
        Standard,
        Numeric,
        Calculator,
        Cnc,
        // Names the keyboard parts (017) use. Alphanumeric is the full keyboard, the same as
        // Standard; the others are new and numbered after Cnc so the values above stay.
        Alphanumeric = Standard,
        Custom = 5,
        Compact = 6,
        None = 7,
        FreeBoard = 8,
        MachineOperating = 9,
        LowercaseWithoutNumBlock = 10,
        LowercaseWithNumBlock = 11,
        UppercaseWithoutNumBlock = 12
    }
}
