/*
 * Owns a native mwMachSimSimulation through a holder record and releases it on disposal, with a
 * NamedMesh data class alongside. The copying constructor builds an inner object in a 136-byte
 * block with kem and wraps it via rfw; the holder constructor passes an existing holder to rfw.
 * DisposeNative and FinalizeNative run the same steps: rfx on the holder, then delete, then null
 * the field. Because of that last step, a second call finds null and does nothing. The rest is a
 * set of value types whose copy-assignment members each forward to one Module1 function, and one
 * 8-byte type that also has a release member.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe class MachSimSimulation
        : IDisposable
    {
        /// <summary>
        /// Holder owned by this object; set to null by either release path, so repeated Dispose
        /// calls skip the native release.
        /// </summary>
        Native.DestructibleRecordAdf * pMachSimSimulation;
        internal MachSimSimulation(mwMachSimSimulation * source)
        {
            pMachSimSimulation = null;
            Native.DestructibleRecordAdf * pHolder = (Native.DestructibleRecordAdf *)Module1.@new(8u);
            // Stays false until the try body finishes; an exception from kem or rfw leaves it
            // false, and the finally deletes pHolder.
            bool holderDone = false;
            Native.DestructibleRecordAdf * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    // The inner object gets its own 136-byte block, separate from the 8-byte
                    // holder.
                    mwMachSimSimulation * pTmp = (mwMachSimSimulation *)Module1.@new(136u);
                    bool tmpDone = false;
                    mwMachSimSimulation * pCopy = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // kem receives both the fresh block and source, and its result becomes
                            // the holder's content through rfw.
                            pCopy = Module1.kem(pTmp, source);
                        }
                        tmpDone = true;
                    }
                    finally
                    {
                        // Runs delete on pTmp only when the try body threw before tmpDone was set.
                        if (!tmpDone)
                        {
                            Module1.delete(pTmp);
                        }
                    }
                    pResult = Module1.rfw(pHolder, pCopy);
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
            // Assigned last, so the field holds null rather than a holder if the 8-byte allocation
            // returned null.
            pMachSimSimulation = pResult;
        }
        internal MachSimSimulation(Native.DestructibleRecordAdf * source)
        {
            pMachSimSimulation = null;
            Native.DestructibleRecordAdf * pTmp = (Native.DestructibleRecordAdf *)Module1.@new(8u);
            bool tmpDone = false;
            Native.DestructibleRecordAdf * pResult = null;
            try
            {
                if (pTmp != null)
                {
                    // Only one allocation here: source is already a holder, and rfw combines it
                    // with the new 8-byte block.
                    pResult = Module1.rfw(pTmp, source);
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
            pMachSimSimulation = pResult;
        }
        void DisposeNative()
        {
            // Copied to a local so the null test and both calls act on the same pointer value.
            Native.DestructibleRecordAdf * pSimulation = pMachSimSimulation;
            if (pSimulation != null)
            {
                // rfx runs on the holder before delete frees its block; with a null field both are
                // skipped.
                Module1.rfx(pSimulation);
                Module1.delete(pSimulation);
            }
            // Clearing the field makes the next release a no-op; for example, if Dispose() is
            // called twice, the first call releases and the second sees null.
            pMachSimSimulation = null;
        }
        /// <summary>
        /// Same steps as DisposeNative; the Dispose(false) path calls this one instead.
        /// </summary>
        void FinalizeNative()
        {
            Native.DestructibleRecordAdf * pSimulation = pMachSimSimulation;
            if (pSimulation != null)
            {
                Module1.rfx(pSimulation);
                Module1.delete(pSimulation);
            }
            pMachSimSimulation = null;
        }
        internal mwMachSimSimulation * GetMWObject()
        {
            // Passes the holder to rfy and returns the result unchanged.
            return Module1.rfy(pMachSimSimulation);
        }
        internal Native.DestructibleRecordAdf * GetMWObjectPtr()
        {
            // Returns the stored holder pointer, which is null once either release path has run.
            return pMachSimSimulation;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true selects DisposeNative (the Dispose() call) and false selects FinalizeNative;
            // both perform identical cleanup.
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
            // Stops the runtime from later finalizing an object whose native state has already
            // been released.
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Pairs a name with a Meshf; both properties assign and return the stored value without
        /// checks.
        /// </summary>
        public class NamedMesh
        {
            string name;
            Meshf mesh;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public Meshf Mesh
            {
                get { return mesh; }
                set { mesh = value; }
            }
        }
    }
}
namespace Standard
{
    /// <summary>
    /// Forwards the destination and source pointers to rcw unchanged; this member adds no checks or
    /// work of its own.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAdw
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAdw(NativeAssignAdw* destination, NativeAssignAdw* source)
        {
            Module1.rcw(destination, source);
        }
    }
    /// <summary>
    /// Same forwarding shape as the type above, with rcx as the target.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAdy
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAdy(NativeAssignAdy* destination, NativeAssignAdy* source)
        {
            Module1.rcx(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment goes straight to rcy with both pointers as given.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeAssignAea
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAea(NativeAssignAea* destination, NativeAssignAea* source)
        {
            Module1.rcy(destination, source);
        }
    }
    /// <summary>
    /// Its copy-assignment member passes both pointers to rcz.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAec
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAec(NativeAssignAec* destination, NativeAssignAec* source)
        {
            Module1.rcz(destination, source);
        }
    }
    /// <summary>
    /// Forwards copy-assignment to rdb, destination first, as in each of these types.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAeg
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAeg(NativeAssignAeg* destination, NativeAssignAeg* source)
        {
            Module1.rdb(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment here calls rdc with the same argument order.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAei
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAei(NativeAssignAei* destination, NativeAssignAei* source)
        {
            Module1.rdc(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rdd.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAek
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAek(NativeAssignAek* destination, NativeAssignAek* source)
        {
            Module1.rdd(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment is delegated to rde.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAfh
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAfh(NativeAssignAfh* destination, NativeAssignAfh* source)
        {
            Module1.rde(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment is delegated to rdf.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAfk
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAfk(NativeAssignAfk* destination, NativeAssignAfk* source)
        {
            Module1.rdf(destination, source);
        }
    }
    /// <summary>
    /// Forwards the copy-assignment pair to spm.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAgf
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAgf(NativeAssignAgf* destination, NativeAssignAgf* source)
        {
            Module1.spm(destination, source);
        }
    }
    /// <summary>
    /// Forwards the copy-assignment pair to rft.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAgp
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAgp(NativeAssignAgp* destination, NativeAssignAgp* source)
        {
            Module1.rft(destination, source);
        }
    }
    /// <summary>
    /// Forwards the copy-assignment pair to spc.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAjh
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAjh(NativeAssignAjh* destination, NativeAssignAjh* source)
        {
            Module1.spc(destination, source);
        }
    }
}
namespace Native
{
    /// <summary>
    /// Eight-byte sequential value type with two members: copy-assignment through ucm and release
    /// through rmk, each passing its pointers through unchanged.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 8)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeBufferHandle
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignBufferHandle(NativeBufferHandle* destination, NativeBufferHandle* source)
        {
            Module1.ucm(destination, source);
        }
        /// <summary>
        /// Takes one pointer and hands it to rmk; nothing here clears or checks the handle
        /// afterwards.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void ReleaseBufferHandle(NativeBufferHandle* handle)
        {
            Module1.rmk(handle);
        }
    }
}
namespace Standard
{
    /// <summary>
    /// Copy-assignment is delegated to spl, destination then source.
    /// </summary>
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAkl
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAkl(NativeAssignAkl* destination, NativeAssignAkl* source)
        {
            Module1.spl(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment is delegated to spn, destination then source.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAkn
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAkn(NativeAssignAkn* destination, NativeAssignAkn* source)
        {
            Module1.spn(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rnf unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeAssignAmr
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAmr(NativeAssignAmr* destination, NativeAssignAmr* source)
        {
            Module1.rnf(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rng unchanged.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAmu
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAmu(NativeAssignAmu* destination, NativeAssignAmu* source)
        {
            Module1.rng(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rnh unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeAssignAmx
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAmx(NativeAssignAmx* destination, NativeAssignAmx* source)
        {
            Module1.rnh(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rni unchanged.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAni
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAni(NativeAssignAni* destination, NativeAssignAni* source)
        {
            Module1.rni(destination, source);
        }
    }
    /// <summary>
    /// Forwards its copy-assignment pair to rnj unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.DebugInfoInPDB]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeAssignAnk
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAnk(NativeAssignAnk* destination, NativeAssignAnk* source)
        {
            Module1.rnj(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment goes to spo with both pointers as given.
    /// </summary>
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    internal struct NativeAssignAqc
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAqc(NativeAssignAqc* destination, NativeAssignAqc* source)
        {
            Module1.spo(destination, source);
        }
    }
    /// <summary>
    /// Copy-assignment goes to spp with both pointers as given.
    /// </summary>
    [System.Runtime.CompilerServices.NativeCppClass]
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    internal struct NativeAssignAqk
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAqk(NativeAssignAqk* destination, NativeAssignAqk* source)
        {
            Module1.spp(destination, source);
        }
    }
}
