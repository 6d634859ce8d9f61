using MindFusion.UI.Wpf;

namespace Obnotec.TISIS.Keyboard.Common
{
    /// <summary>
    /// The predefined caps-lock key of the layouts; Value is the Win32 virtual-key code sent.
    /// </summary>
    public static class SpecialKeysCaps
    {
        public static readonly SpecialKey CapsLowLeft = new SpecialKey { Id = nameof(CapsLowLeft), Value = 0x14 };
    }

    /// <summary>
    /// The predefined shift keys of the layouts.
    /// </summary>
    public static class SpecialKeysShifts
    {
        public static readonly SpecialKey LeftShift = new SpecialKey { Id = nameof(LeftShift), Value = 0xA0 };
        public static readonly SpecialKey RightShift = new SpecialKey { Id = nameof(RightShift), Value = 0xA1 };
    }

    /// <summary>
    /// The other predefined special keys of the layouts.
    /// </summary>
    public static class SpecialKeysOthers
    {
        public static readonly SpecialKey LeftCtrl = new SpecialKey { Id = nameof(LeftCtrl), Value = 0xA2 };
        public static readonly SpecialKey RightCtrl = new SpecialKey { Id = nameof(RightCtrl), Value = 0xA3 };
        public static readonly SpecialKey Suppr = new SpecialKey { Id = nameof(Suppr), Value = 0x2E };
        public static readonly SpecialKey BackSlash = new SpecialKey { Id = nameof(BackSlash), Value = 0xDC };
        public static readonly SpecialKey PgUp = new SpecialKey { Id = nameof(PgUp), Value = 0x21 };
        public static readonly SpecialKey PgDwn = new SpecialKey { Id = nameof(PgDwn), Value = 0x22 };
        public static readonly SpecialKey Num_Del = new SpecialKey { Id = nameof(Num_Del), Value = 0x6E };
        public static readonly SpecialKey Num_Slash = new SpecialKey { Id = nameof(Num_Slash), Value = 0x6F };
    }
}
