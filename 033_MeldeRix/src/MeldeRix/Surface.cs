/*
 * Wraps a native surface for managed callers and reports whether it is trimmed, reversed or
 * meshed, along with its degrees in U and V. Each instance owns one NativeSurface pointer, built
 * by Module1.rzd from either an existing NativeSurface or a copy of an mwSurface. Every property
 * first turns that pointer into an mwSurface pointer with Module1.mdo and asks again on each read.
 * Dispose and the finalizer both reach DisposeNativeSurface, which clears the field, so a later
 * call does nothing.
 */
using Native;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace MeldeRix
{
    [Serializable]
    public partial class Surface : ISerializable, IDisposable
    {
        private unsafe Native.NativeSurface* ppSurface;
        /// <summary>
        /// Passes source to Module1.rzd without copying it. A null block leaves ok false, so that
        /// null goes to Module1.delete and the field stays null.
        /// </summary>
        internal unsafe Surface(NativeSurface *source)
        {
            this.ppSurface = null;
            NativeSurface* ptr = (NativeSurface*)Module1.@new(8);
            bool ok = false;
            NativeSurface* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    NativeSurface *result = Module1.rzd(ptr, source);
                    ok = true;
                    created = result;
                }
            }
            finally
            {
                if (!ok)
                {
                    Module1.delete(ptr);
                }
            }
            this.ppSurface = created;
        }

        /// <summary>
        /// First copies source into a fresh 12-byte block with Module1.rzo, so the caller keeps its
        /// own object. If the copy throws, that block is released, and the outer finally then
        /// releases the 8-byte block.
        /// </summary>
        internal unsafe Surface(mwSurface* source)
        {
            ppSurface = null;
            NativeSurface *ptr = (NativeSurface *)Module1.@new(8);
            bool ok = false;
            NativeSurface* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    mwSurface* copyPtr = (mwSurface*)Module1.@new(12);
                    bool copyOk = false;
                    mwSurface* copy;
                    try
                    {
                        if (copyPtr == null)
                        {
                            copy = null;
                        }
                        else
                        {
                            copy = Module1.rzo(copyPtr, source);
                        }
                        copyOk = true;
                    }
                    finally
                    {
                        if (!copyOk)
                        {
                            Module1.delete(copyPtr);
                        }
                    }
                    created = Module1.rzd(ptr, copy);
                }
                ok = true;
            }
            finally
            {
                if (!ok)
                {
                    Module1.delete(ptr);
                }
            }
            ppSurface = created;
        }
        internal unsafe mwSurface* GetMWSurface()
        {
            return Module1.mdo(ppSurface);
        }

        public unsafe bool IsTrimmed
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.sat(Module1.mdo(this.ppSurface));
            }
        }
        public unsafe bool Reversed
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.sas(Module1.mdo(this.ppSurface));
            }
        }
        public unsafe bool HasMesh
        {
            [return: System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)]
            get
            {
                return Module1.saq(Module1.mdo(this.ppSurface));
            }
        }
        /// <summary>
        /// DegreeU and DegreeV are read through separate accessors, so each direction reports its
        /// own degree.
        /// </summary>
        public unsafe short DegreeU
        {
            get
            {
                return Module1.sag(Module1.mdo(this.ppSurface));
            }
        }
        public unsafe short DegreeV
        {
            get
            {
                return Module1.saf(Module1.mdo(this.ppSurface));
            }
        }

        ~Surface()
        {
            this.Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeNativeSurface();
                return;
            }
            this.DisposeNativeSurface();
        }
        /// <summary>
        /// Calls Module1.rze on the wrapper, hands its block to Module1.delete, and then nulls the
        /// field, so repeated calls skip both steps.
        /// </summary>
        private unsafe void DisposeNativeSurface()
        {
            NativeSurface *ptr = this.ppSurface;
            unsafe
            {
                if (ptr != null)
                {
                    Module1.rze(ptr);
                    Module1.delete(ptr);
                }
            }
            this.ppSurface = null;
        }
        /// <summary>
        /// Suppresses finalization afterwards, so the finalizer does not run DisposeNativeSurface
        /// again.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
