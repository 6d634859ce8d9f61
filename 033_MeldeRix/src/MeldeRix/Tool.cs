/*
 * Serves as the root of the tool hierarchy and owns a heap-allocated holder around a native tool
 * source. FromMW turns a tagged InternalPointer into a Tool, while the private constructor and
 * SetToolPtr build the holder; SetToolPtr first destructs and deletes any holder already present.
 * Subclasses override Type and Dispose, and each Dispose override ends by calling this class's
 * Dispose, which is the last level of the chain.
 */
namespace MeldeRix
{
    using Native;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class Tool : IDisposable
    {
        private unsafe IndexHolder* ppTool;

        /// <summary>
        /// True when no holder was ever built, or when mwManagedPtrUtils.IsNull reports that the
        /// holder, viewed as an mwAutoPointerBase, points at nothing.
        /// </summary>
        public unsafe bool IsEmpty
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                IndexHolder* holder = this.ppTool;
                return holder == null || mwManagedPtrUtils.IsNull((mwAutoPointerBase*)holder);
            }
        }

        /// <summary>
        /// Throws InteropException unless a subclass overrides it, so a plain Tool has no usable
        /// type.
        /// </summary>
        public virtual ToolType Type
        {
            get
            {
                throw new InteropException("Unknown Tool Type!");
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
            else
            {
                FreeNative();
            }
        }

        private void Destroy()
        {
            FreeNative();
        }

        /// <summary>
        /// Every instance returns 1, so hashing never tells two tools apart.
        /// </summary>
        public override int GetHashCode()
        {
            return 1;
        }

        /// <summary>
        /// Dispatches on the pointer tag: MWTOOL is cast to cadcam.mwTool* and BASEMWTOOL to
        /// NativeToolSource*, each going to the matching FromMW overload; any other tag throws
        /// InvalidOperationException.
        /// </summary>
        public static unsafe Tool FromMW(InternalPointer ptr)
        {
            IntPtr nativePointer;
            if (ptr.PointerType == PointerType.MWTOOL)
            {
                nativePointer = ptr.Pointer;
                return FromMW((cadcam.mwTool*)nativePointer.ToPointer());
            }
            if (ptr.PointerType != PointerType.BASEMWTOOL)
            {
                throw new InvalidOperationException();
            }
            nativePointer = ptr.Pointer;
            return FromMW((NativeToolSource*)nativePointer.ToPointer());
        }

        internal unsafe cadcam.mwTool* GetMWTool()
        {
            return mwToolPointer.Get(ppTool);
        }

        internal unsafe IndexHolder* GetMWToolPtr()
        {
            return ppTool;
        }

        /// <summary>
        /// If the allocation returns null, pointer becomes null and ppTool stays null. If Construct
        /// throws, prepareForReturn is still false, so the finally deletes the block and nothing is
        /// stored.
        /// </summary>
        private unsafe Tool(NativeToolSource* source)
        {
            this.ppTool = null;
            NativeToolSource* memory = (NativeToolSource*)CrtHeap.New(8U);
            bool prepareForReturn = false;
            NativeToolSource* pointer;
            try
            {
                pointer = memory != null ? mwManagedPtrUtils.Construct(memory, source) : null;
                prepareForReturn = true;
            }
            finally
            {
                if (!prepareForReturn)
                {
                    CrtHeap.Delete(memory);
                }
            }
            this.ppTool = (IndexHolder*)pointer;
        }

        private protected unsafe Tool()
        {
            this.ppTool = null;
        }

        /// <summary>
        /// The old holder is released and ppTool is cleared before the new one is built, so if the
        /// allocation or Construct fails, ppTool is left null rather than pointing at freed memory.
        /// </summary>
        private protected unsafe void SetToolPtr(NativeToolSource* source)
        {
            IndexHolder* current = this.ppTool;
            if (current != null)
            {
                mwManagedPtrUtils.Destruct(current);
                CrtHeap.Delete(current);
            }
            this.ppTool = null;
            NativeToolSource* memory = (NativeToolSource*)CrtHeap.New(8U);
            bool prepareForReturn = false;
            NativeToolSource* pointer;
            try
            {
                pointer = memory != null ? mwManagedPtrUtils.Construct(memory, source) : null;
                prepareForReturn = true;
            }
            finally
            {
                if (!prepareForReturn)
                {
                    CrtHeap.Delete(memory);
                }
            }
            this.ppTool = (IndexHolder*)pointer;
        }

        /// <summary>
        /// Starts a new word with a space at each character that is unchanged by ToUpper, after the
        /// first; the first character is upper-cased. For example, "EndMill" becomes "End Mill" and
        /// "ABC" becomes "A B C". The buffer is twice the text length because each character can
        /// add at most two, and an empty name returns an empty string.
        /// </summary>
        private protected static string SplitCamelCase(Enum value)
        {
            string text = value.ToString();
            char[] buffer = new char[text.Length << 1];
            string upper = text.ToUpper();
            int length = 0;
            for (int index = 0; index < text.Length; index++)
            {
                if ((text[index] == upper[index]) && (index > 0))
                {
                    buffer[length++] = ' ';
                    buffer[length++] = upper[index];
                }
                else if (index == 0)
                {
                    buffer[length++] = upper[0];
                }
                else
                {
                    buffer[length++] = text[index];
                }
            }
            return new string(buffer, 0, length);
        }

        /// <summary>
        /// Suppressing finalization after the explicit release keeps a finalizer from releasing the
        /// same handle a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
