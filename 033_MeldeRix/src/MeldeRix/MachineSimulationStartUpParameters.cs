/*
 * Wraps a native mwMachSimStartUpParams in a holder record owned by the managed object. One
 * constructor copies a native object into a fresh 920-byte block with kcu and wraps it with qrd;
 * the other passes an existing holder to qrd. Both release paths call qre on the holder, delete it
 * and clear the field, so the second of two Dispose calls does nothing. A separate 8-byte value
 * type forwards copy-assignment to qzy and release to qzz.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe class MachineSimulationStartUpParameters
        : IDisposable
    {
        /// <summary>
        /// Null until a constructor finishes and again after release; GetMWObjectPtr returns it
        /// directly.
        /// </summary>
        Native.DestructibleRecordAco * pMachSimStartUpParams;
        internal MachineSimulationStartUpParameters(mwMachSimStartUpParams * source)
        {
            pMachSimStartUpParams = null;
            Native.DestructibleRecordAco * pHolder = (Native.DestructibleRecordAco *)Module1.@new(8u);
            // Left false if kcu or qrd throws, which makes the finally delete the 8-byte holder
            // block.
            bool holderDone = false;
            Native.DestructibleRecordAco * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    mwMachSimStartUpParams * pTmp = (mwMachSimStartUpParams *)Module1.@new(920u);
                    bool tmpDone = false;
                    mwMachSimStartUpParams * pCopy = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // The source object is not kept; kcu receives it with the 920-byte
                            // block, and its return value goes to qrd.
                            pCopy = Module1.kcu(pTmp, source);
                        }
                        tmpDone = true;
                    }
                    finally
                    {
                        // Frees the 920-byte block only when kcu threw.
                        if (!tmpDone)
                        {
                            Module1.delete(pTmp);
                        }
                    }
                    // Runs with pCopy null if the 920-byte allocation returned null.
                    pResult = Module1.qrd(pHolder, pCopy);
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
            pMachSimStartUpParams = pResult;
        }
        internal MachineSimulationStartUpParameters(Native.DestructibleRecordAco * source)
        {
            pMachSimStartUpParams = null;
            Native.DestructibleRecordAco * pTmp = (Native.DestructibleRecordAco *)Module1.@new(8u);
            bool tmpDone = false;
            Native.DestructibleRecordAco * pResult = null;
            try
            {
                if (pTmp != null)
                {
                    // source is already a holder, so only the 8-byte block is allocated before
                    // qrd.
                    pResult = Module1.qrd(pTmp, source);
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
            pMachSimStartUpParams = pResult;
        }
        void DisposeNative()
        {
            Native.DestructibleRecordAco * pParams = pMachSimStartUpParams;
            if (pParams != null)
            {
                // qre is called on the holder before delete frees its block.
                Module1.qre(pParams);
                Module1.delete(pParams);
            }
            // Cleared so another call, for example a second Dispose(), finds null and skips both
            // qre and delete.
            pMachSimStartUpParams = null;
        }
        void FinalizeNative()
        {
            Native.DestructibleRecordAco * pParams = pMachSimStartUpParams;
            if (pParams != null)
            {
                Module1.qre(pParams);
                Module1.delete(pParams);
            }
            pMachSimStartUpParams = null;
        }
        internal mwMachSimStartUpParams * GetMWObject()
        {
            // Passes the holder to qrf and returns the result as is.
            return Module1.qrf(pMachSimStartUpParams);
        }
        internal Native.DestructibleRecordAco * GetMWObjectPtr()
        {
            return pMachSimStartUpParams;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Dispose() passes true and uses DisposeNative; false uses FinalizeNative, which
            // performs the same three steps.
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
    /// Eight-byte sequential value type whose copy-assignment forwards to qzy and whose release
    /// forwards to qzz.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    internal struct NativeStringHandle
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignStringHandle(NativeStringHandle* destination, NativeStringHandle* source)
        {
            Module1.qzy(destination, source);
        }
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void ReleaseStringHandle(NativeStringHandle* handle)
        {
            Module1.qzz(handle);
        }
    }
}
