/*
 * Owns a native tool-path graphic through a holder record. The first constructor copies a
 * machsim.NativeToolPathHandle into a new 32-byte block with ubo and wraps it with rfu; the second
 * hands an existing holder to rfu. Both release paths call rfv, delete the holder and clear the
 * field, so a second disposal does nothing. GetMWObject reads the inner handle back through qrc. A
 * separate 8-byte value type forwards copy-assignment to qrh and release to qri.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe class ToolPathGraphics
        : IDisposable
    {
        /// <summary>
        /// Null until construction completes and again after release; if the 8-byte allocation
        /// returns null, it remains null.
        /// </summary>
        Native.NativeToolPathGraphicHandle * pToolPathGraphic;
        internal ToolPathGraphics(machsim.NativeToolPathHandle * source)
        {
            pToolPathGraphic = null;
            Native.NativeToolPathGraphicHandle * pHolder = (Native.NativeToolPathGraphicHandle *)Module1.@new(8u);
            // Becomes true only after rfu returns; if ubo or rfu throws, the finally deletes
            // pHolder.
            bool holderDone = false;
            Native.NativeToolPathGraphicHandle * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    machsim.NativeToolPathHandle * pTmp = (machsim.NativeToolPathHandle *)Module1.@new(32u);
                    bool tmpDone = false;
                    machsim.NativeToolPathHandle * pCopy = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // ubo combines the new 32-byte block with source, and its result, not
                            // the raw block, goes to rfu.
                            pCopy = Module1.ubo(pTmp, source);
                        }
                        tmpDone = true;
                    }
                    finally
                    {
                        // Only a throw from ubo leaves tmpDone false and triggers this delete.
                        if (!tmpDone)
                        {
                            Module1.delete(pTmp);
                        }
                    }
                    pResult = Module1.rfu(pHolder, pCopy);
                }
                holderDone = true;
            }
            finally
            {
                if (!holderDone)
                {
                    Module1.delete(pHolder);
                }
            }
            pToolPathGraphic = pResult;
        }
        internal ToolPathGraphics(Native.NativeToolPathGraphicHandle * source)
        {
            pToolPathGraphic = null;
            Native.NativeToolPathGraphicHandle * pTmp = (Native.NativeToolPathGraphicHandle *)Module1.@new(8u);
            bool tmpDone = false;
            Native.NativeToolPathGraphicHandle * pResult = null;
            try
            {
                if (pTmp != null)
                {
                    // Only the 8-byte holder block is new here; source is passed to rfu as given.
                    pResult = Module1.rfu(pTmp, source);
                }
                tmpDone = true;
            }
            finally
            {
                if (!tmpDone)
                {
                    Module1.delete(pTmp);
                }
            }
            pToolPathGraphic = pResult;
        }
        void DisposeNative()
        {
            // Read into a local so the null test, rfv and delete all use one value.
            Native.NativeToolPathGraphicHandle * pGraphic = pToolPathGraphic;
            if (pGraphic != null)
            {
                Module1.rfv(pGraphic);
                Module1.delete(pGraphic);
            }
            // Cleared so a later call skips rfv and delete, for example when Dispose() is called
            // twice.
            pToolPathGraphic = null;
        }
        void FinalizeNative()
        {
            Native.NativeToolPathGraphicHandle * pGraphic = pToolPathGraphic;
            if (pGraphic != null)
            {
                Module1.rfv(pGraphic);
                Module1.delete(pGraphic);
            }
            pToolPathGraphic = null;
        }
        internal machsim.NativeToolPathHandle * GetMWObject()
        {
            // Passes the holder to qrc and returns its result unchanged.
            return Module1.qrc(pToolPathGraphic);
        }
        internal Native.NativeToolPathGraphicHandle * GetMWObjectPtr()
        {
            return pToolPathGraphic;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from Dispose() and picks DisposeNative; false picks FinalizeNative; the
            // two run identical steps.
            if (disposing)
            {
                DisposeNative();
            }
            else
            {
                FinalizeNative();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace Native
{
    /// <summary>
    /// Eight-byte sequential value type; copy-assignment forwards to qrh and release to qri, both
    /// with pointers unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct NativeValueHolder
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignValueHolder(NativeValueHolder* destination, NativeValueHolder* source)
        {
            Module1.qrh(destination, source);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void ReleaseValueHolder(NativeValueHolder* holder)
        {
            Module1.qri(holder);
        }
    }
}
