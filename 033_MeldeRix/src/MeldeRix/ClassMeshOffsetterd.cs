/*
 * Gives managed code an owning handle to a native object built in two layers. The constructor
 * creates an inner object in a 12-byte block through rqm, wraps it in an 8-byte holder through
 * rpj, and keeps the holder pointer in ppMeshOffsetterd. Both Dispose paths end in vac, and
 * Dispose() also stops finalization. A separate value type forwards its copy-assignment to rda.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MeshOffsetterd
        : IDisposable
    {
        /// <summary>
        /// Holder pointer for this wrapper; it is assigned only after both native steps finish, and
        /// it stays null if the 8-byte allocation returned null.
        /// </summary>
        Native.CutterRecord * ppMeshOffsetterd;
        public MeshOffsetterd()
        {
            ppMeshOffsetterd = null;
            Native.CutterRecord * pHolder = (Native.CutterRecord *)Module1.@new(8u);
            // Set only after the holder block has been passed on; if rqm or rpj throws first, the
            // finally below frees pHolder.
            bool holderDone = false;
            Native.CutterRecord * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    Verifier.NativeOffsetterSettings * pTmp = (Verifier.NativeOffsetterSettings *)Module1.@new(12u);
                    bool tmpDone = false;
                    Verifier.NativeOffsetterSettings * pCreated = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            pCreated = Module1.rqm(pTmp);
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
                    // Also runs when pTmp was null, in which case rpj receives a null inner
                    // pointer.
                    pResult = Module1.rpj(pHolder, pCreated);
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
            ppMeshOffsetterd = pResult;
        }
        void DisposeNative()
        {
            vac();
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                vac();
            }
            else
            {
                vac();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
namespace Standard
{
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAee
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAee(NativeAssignAee* destination, NativeAssignAee* source)
        {
            Module1.rda(destination, source);
        }
    }
}
