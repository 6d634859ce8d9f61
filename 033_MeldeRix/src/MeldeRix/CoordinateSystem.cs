/*
 * Wraps a native coordinate system in a managed object that owns one NativeCoordinateSystem
 * pointer. Each constructor builds that wrapper in two steps: it requests an 8-byte block from
 * Module1.@new, then fills the block with Module1.psx. The mwCoordinateSystem overload first
 * copies its source into a fresh 96-byte block with Module1.ptv. Internal callers reach the
 * wrapper through GetMWObjectPtr, or through the view that GetMWObject gets from Module1.psz.
 * Dispose and the finalizer both end in DisposeObject, and Dispose then suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using MeldeRix.ToolpathParameters;

namespace MeldeRix
{
    public partial class CoordinateSystem : IDisposable
    {
        private unsafe Native.NativeCoordinateSystem *pCoordinateSystem;

        /// <summary>
        /// Copies source instead of keeping it, so the caller keeps its own object. The copyOk flag
        /// covers only the Module1.ptv step. If that step throws, the 96-byte block goes to
        /// Module1.delete, and the outer finally then releases the 8-byte block as well, because ok
        /// is still false. A null outer block leaves the field null. A null inner block is passed
        /// on to Module1.psx as the copy.
        /// </summary>
        internal unsafe CoordinateSystem(cadcam.mwCoordinateSystem *source)
        {
            pCoordinateSystem = null;
            Native.NativeCoordinateSystem *ptr = (Native.NativeCoordinateSystem*)Module1.@new(8);
            bool ok = false;
            Native.NativeCoordinateSystem* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    cadcam.mwCoordinateSystem *copyPtr = (cadcam.mwCoordinateSystem*)Module1.@new(96);
                    bool copyOk = false;
                    cadcam.mwCoordinateSystem* copy;
                    try
                    {
                        if (copyPtr == null)
                        {
                            copy = null;
                        }
                        else
                        {
                            copy = Module1.ptv(copyPtr, source);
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
                    created = Module1.psx(ptr, copy);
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
            pCoordinateSystem = created;
        }

        /// <summary>
        /// Hands source straight to Module1.psx without copying it. When the block is null, ok
        /// stays false, so the finally passes that null to Module1.delete and the field is set to
        /// null.
        /// </summary>
        internal unsafe CoordinateSystem(Native.NativeCoordinateSystem* source)
        {
            pCoordinateSystem = null;
            Native.NativeCoordinateSystem *ptr = (Native.NativeCoordinateSystem*)Module1.@new(8);
            bool ok = false;
            Native.NativeCoordinateSystem* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    Native.NativeCoordinateSystem *result = Module1.psx(ptr, source);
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
            pCoordinateSystem = created;
        }

        ~CoordinateSystem()
        {
            this.Dispose(false);
        }

        internal unsafe cadcam.mwCoordinateSystem* GetMWObject()
        {
            return Module1.psz(pCoordinateSystem);
        }

        internal unsafe Native.NativeCoordinateSystem* GetMWObjectPtr()
        {
            return pCoordinateSystem;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeObject();
                return;
            }
            this.DisposeObject();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
