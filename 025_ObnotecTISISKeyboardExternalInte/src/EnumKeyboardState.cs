namespace Obnotec.TISIS.Keyboard.ExternalInterface
{
    /// <summary>
    /// Reordering members changes serialized values seen by existing clients.
    /// </summary>
    public enum EnumKeyboardState
    {
        Collapsed,
        Expanded,
        // States the keyboard parts (017) use, numbered after Expanded so the values above stay.
        SHOW,
        TOGGLE,
        OnScreenKeyboard,
        HandwritingKeyboard
    }
}
