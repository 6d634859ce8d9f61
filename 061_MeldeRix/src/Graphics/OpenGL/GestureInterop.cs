using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// Win32 pointer input (Windows 8 and later): the WM_POINTER* messages and the pointer
    /// information of a touch contact.
    /// </summary>
    public static class GestureInterop
    {
        public const int WM_POINTERUPDATE = 0x0245;
        public const int WM_POINTERDOWN = 0x0246;
        public const int WM_POINTERUP = 0x0247;

        public enum PointerInputType
        {
            Pointer = 1,
            Touch = 2,
            Pen = 3,
            Mouse = 4,
            Touchpad = 5,
        }

        /// <summary>POINTER_INFO.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct PointerInfo
        {
            public PointerInputType PointerType;
            public uint PointerId;
            public uint FrameId;
            public uint PointerFlags;
            public IntPtr SourceDevice;
            public IntPtr TargetWindow;
            public Point PixelLocation;
            public Point HimetricLocation;
            public Point PixelLocationRaw;
            public Point HimetricLocationRaw;
            public uint Time;
            public uint HistoryCount;
            public int InputData;
            public uint KeyStates;
            public ulong PerformanceCount;
            public int ButtonChangeType;
        }

        /// <summary>The pointer id is the low word of the message's wParam.</summary>
        public static uint GetPointerIdFromWParam(int wParam)
        {
            return (uint)(wParam & 0xFFFF);
        }

        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetPointerInfo(uint pointerId, ref PointerInfo pointerInfo);

        [DllImport("user32.dll")]
        public static extern IntPtr GetDC(IntPtr hWnd);

        [DllImport("gdi32.dll")]
        public static extern int GetDeviceCaps(IntPtr hdc, int index);
    }

    /// <summary>
    /// Win32 gesture input of Windows 7 (WM_GESTURE, GESTUREINFO, GESTURECONFIG).
    /// </summary>
    public static class LegacyGestureData
    {
        public const int WM_GESTURE = 0x0119;

        /// <summary>POINTS.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Points
        {
            public short X;
            public short Y;
        }

        /// <summary>GESTUREINFO.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct GestureInfo
        {
            public int Size;
            public int Flags;
            public int Id;
            public IntPtr TargetWindow;
            public Points Location;
            public int InstanceId;
            public int SequenceId;
            public ulong Arguments;
            public int ExtraArgsSize;
        }

        /// <summary>GESTURECONFIG.</summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct GestureConfig
        {
            public int Id;
            public int Want;
            public int Block;
        }

        public static readonly int GestureInfoSize = Marshal.SizeOf(typeof(GestureInfo));

        public static readonly int GestureConfigSize = Marshal.SizeOf(typeof(GestureConfig));

        /// <summary>GID_ROTATE_ANGLE_FROM_ARGUMENT: the argument maps 0..65535 onto -2π..2π.</summary>
        public static double ArgToRadians(ulong argument)
        {
            return argument / 65535.0 * 4.0 * Math.PI - 2.0 * Math.PI;
        }

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool SetGestureConfig(IntPtr hWnd, int reserved, int ids, ref GestureConfig config, int size);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetGestureInfo(IntPtr gestureInfoHandle, ref GestureInfo gestureInfo);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool CloseGestureInfoHandle(IntPtr gestureInfoHandle);
    }
}
