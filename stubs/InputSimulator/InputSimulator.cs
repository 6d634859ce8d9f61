// Stand-in for InputSimulator (WindowsInput.InputSimulator, IKeyboardSimulator and
// WindowsInput.Native.VirtualKeyCode), not served here: key strokes and text are sent to the
// foreground window with the Windows SendInput call.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using WindowsInput.Native;

namespace WindowsInput.Native
{
    /// <summary>Windows virtual-key codes (the ones the parts name; other codes are cast from int).</summary>
    public enum VirtualKeyCode : ushort
    {
        BACK = 0x08,
        TAB = 0x09,
        RETURN = 0x0D,
        SHIFT = 0x10,
        CONTROL = 0x11,
        MENU = 0x12,
        PAUSE = 0x13,
        CAPITAL = 0x14,
        ESCAPE = 0x1B,
        SPACE = 0x20,
        PRIOR = 0x21,
        NEXT = 0x22,
        END = 0x23,
        HOME = 0x24,
        LEFT = 0x25,
        UP = 0x26,
        RIGHT = 0x27,
        DOWN = 0x28,
        SNAPSHOT = 0x2C,
        INSERT = 0x2D,
        DELETE = 0x2E,
        NUMLOCK = 0x90,
        SCROLL = 0x91,
        LSHIFT = 0xA0,
        RSHIFT = 0xA1,
        LCONTROL = 0xA2,
        RCONTROL = 0xA3,
        LMENU = 0xA4,
        RMENU = 0xA5
    }
}

namespace WindowsInput
{
    /// <summary>Sends keyboard input.</summary>
    public interface IKeyboardSimulator
    {
        IKeyboardSimulator KeyDown(VirtualKeyCode keyCode);
        IKeyboardSimulator KeyUp(VirtualKeyCode keyCode);
        IKeyboardSimulator KeyPress(VirtualKeyCode keyCode);
        IKeyboardSimulator TextEntry(string text);
    }

    /// <summary>Entry point: the keyboard simulator.</summary>
    public class InputSimulator
    {
        private readonly IKeyboardSimulator m_Keyboard = new KeyboardSimulator();

        public IKeyboardSimulator Keyboard { get { return m_Keyboard; } }
    }

    internal sealed class KeyboardSimulator : IKeyboardSimulator
    {
        private const uint INPUT_KEYBOARD = 1;
        private const uint KEYEVENTF_EXTENDEDKEY = 0x0001;
        private const uint KEYEVENTF_KEYUP = 0x0002;
        private const uint KEYEVENTF_UNICODE = 0x0004;

        [StructLayout(LayoutKind.Sequential)]
        private struct KEYBDINPUT
        {
            public ushort wVk;
            public ushort wScan;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MOUSEINPUT
        {
            public int dx;
            public int dy;
            public uint mouseData;
            public uint dwFlags;
            public uint time;
            public IntPtr dwExtraInfo;
        }

        [StructLayout(LayoutKind.Explicit)]
        private struct INPUTUNION
        {
            [FieldOffset(0)] public MOUSEINPUT mi;
            [FieldOffset(0)] public KEYBDINPUT ki;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct INPUT
        {
            public uint type;
            public INPUTUNION u;
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern uint SendInput(uint numberOfInputs, INPUT[] inputs, int sizeOfInputStructure);

        public IKeyboardSimulator KeyDown(VirtualKeyCode keyCode)
        {
            Send(KeyInput(keyCode, false));
            return this;
        }

        public IKeyboardSimulator KeyUp(VirtualKeyCode keyCode)
        {
            Send(KeyInput(keyCode, true));
            return this;
        }

        public IKeyboardSimulator KeyPress(VirtualKeyCode keyCode)
        {
            Send(KeyInput(keyCode, false), KeyInput(keyCode, true));
            return this;
        }

        /// <summary>Types the text as Unicode characters.</summary>
        public IKeyboardSimulator TextEntry(string text)
        {
            if (text == null) throw new ArgumentNullException(nameof(text));
            var inputs = new List<INPUT>();
            foreach (char c in text)
            {
                inputs.Add(CharInput(c, false));
                inputs.Add(CharInput(c, true));
            }
            Send(inputs.ToArray());
            return this;
        }

        private static INPUT KeyInput(VirtualKeyCode keyCode, bool up)
        {
            uint flags = up ? KEYEVENTF_KEYUP : 0;
            if (IsExtendedKey(keyCode)) flags |= KEYEVENTF_EXTENDEDKEY;
            return new INPUT { type = INPUT_KEYBOARD, u = new INPUTUNION { ki = new KEYBDINPUT { wVk = (ushort)keyCode, dwFlags = flags } } };
        }

        private static INPUT CharInput(char c, bool up)
        {
            uint flags = KEYEVENTF_UNICODE | (up ? KEYEVENTF_KEYUP : 0);
            return new INPUT { type = INPUT_KEYBOARD, u = new INPUTUNION { ki = new KEYBDINPUT { wScan = c, dwFlags = flags } } };
        }

        // keys of the extended key set (right-hand modifiers, navigation block, arrows)
        private static bool IsExtendedKey(VirtualKeyCode keyCode)
        {
            switch (keyCode)
            {
                case VirtualKeyCode.RMENU:
                case VirtualKeyCode.RCONTROL:
                case VirtualKeyCode.INSERT:
                case VirtualKeyCode.DELETE:
                case VirtualKeyCode.HOME:
                case VirtualKeyCode.END:
                case VirtualKeyCode.PRIOR:
                case VirtualKeyCode.NEXT:
                case VirtualKeyCode.LEFT:
                case VirtualKeyCode.UP:
                case VirtualKeyCode.RIGHT:
                case VirtualKeyCode.DOWN:
                case VirtualKeyCode.NUMLOCK:
                case VirtualKeyCode.SNAPSHOT:
                    return true;
                default:
                    return false;
            }
        }

        private static void Send(params INPUT[] inputs)
        {
            if (inputs.Length == 0) return;
            if (!OperatingSystem.IsWindows()) throw new PlatformNotSupportedException("Keyboard input can be sent on Windows only.");
            if (SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(INPUT))) != inputs.Length)
                throw new Exception("Some simulated input commands were not sent successfully.");
        }
    }
}
