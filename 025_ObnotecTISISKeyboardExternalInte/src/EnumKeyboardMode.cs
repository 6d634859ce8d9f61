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
        Cnc
    }
}
