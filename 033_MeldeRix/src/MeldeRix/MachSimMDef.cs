/*
 * Wraps a native mwMachSimMDef for managed callers by owning a holder record that contains it. One
 * constructor copies a given native object into a fresh 12-byte block with rba and wraps the
 * result through qrj. The other passes an existing holder to qrj together with a new 8-byte block.
 * GetMWObject reads the inner object through ray, while GetMWObjectPtr exposes the holder itself.
 * Disposal, by either path, runs uyt.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MachSimMDef
        : IDisposable
    {
        /// <summary>
        /// Holder created in a constructor; null until construction completes, and null for the
        /// object's whole life if the 8-byte allocation returned null.
        /// </summary>
        Native.DestructibleRecordAcr * pMachSimMDef;
        void DisposeNative()
        {
            uyt();
        }
        internal MachSimMDef(mwMachSimMDef * source)
        {
            pMachSimMDef = null;
            Native.DestructibleRecordAcr * pHolder = (Native.DestructibleRecordAcr *)Module1.@new(8u);
            bool holderDone = false;
            Native.DestructibleRecordAcr * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    mwMachSimMDef * pTmp = (mwMachSimMDef *)Module1.@new(12u);
                    bool tmpDone = false;
                    mwMachSimMDef * pCopy = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // The source object is never stored directly; only the result of rba
                            // on the new block reaches the holder.
                            pCopy = Module1.rba(pTmp, source);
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
                    pResult = Module1.qrj(pHolder, pCopy);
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
            pMachSimMDef = pResult;
        }
        internal MachSimMDef(Native.DestructibleRecordAcr * source)
        {
            pMachSimMDef = null;
            Native.DestructibleRecordAcr * pTmp = (Native.DestructibleRecordAcr *)Module1.@new(8u);
            bool tmpDone = false;
            Native.DestructibleRecordAcr * pResult = null;
            try
            {
                if (pTmp != null)
                {
                    // Here source is itself a holder, so no inner block is allocated and qrj
                    // receives it as given.
                    pResult = Module1.qrj(pTmp, source);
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
            pMachSimMDef = pResult;
        }
        internal mwMachSimMDef * GetMWObject()
        {
            return Module1.ray(pMachSimMDef);
        }
        internal Native.DestructibleRecordAcr * GetMWObjectPtr()
        {
            return pMachSimMDef;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Explicit disposal goes through DisposeNative, which calls uyt, the same call the
                // Dispose(false) branch makes.
                DisposeNative();
            }
            else
            {
                uyt();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
