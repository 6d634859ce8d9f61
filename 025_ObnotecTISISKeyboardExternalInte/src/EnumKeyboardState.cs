namespace Obnotec.TISIS.Keyboard.ExternalInterface
{
    /// <summary>
    /// Reordering members changes serialized values seen by existing clients.
    /// </summary>
    public enum EnumKeyboardState
    {
        Collapsed,
        Expanded
    }
}
