using System;

namespace MeldeRix
{
    /// <summary>Which kernel object an <see cref="InternalPointer"/> points to.</summary>
    public enum PointerType
    {
        MWTOOL,
        BASEMWTOOL,
    }

    /// <summary>
    /// A raw kernel pointer handed between wrapper assemblies together with its kind.
    /// </summary>
    public class InternalPointer
    {
        public InternalPointer(IntPtr pointer, PointerType pointerType)
        {
            Pointer = pointer;
            PointerType = pointerType;
        }

        public IntPtr Pointer { get; private set; }

        public PointerType PointerType { get; private set; }
    }

    public partial class Tool
    {
        /// <summary>
        /// Wraps a kernel tool in the wrapper class of its kind; the kind is read from the kernel.
        /// </summary>
        internal static unsafe Tool FromMW(cadcam.mwTool* tool)
        {
            throw CamKernel.Kernel.Unavailable("Tool.FromMW");
        }

        /// <summary>
        /// Wraps a shared kernel tool pointer in the wrapper class of its kind; the kind is read
        /// from the kernel.
        /// </summary>
        internal static unsafe Tool FromMW(NativeToolSource* source)
        {
            throw CamKernel.Kernel.Unavailable("Tool.FromMW");
        }
    }
}
