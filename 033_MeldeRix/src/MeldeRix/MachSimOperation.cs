/*
 * Gives managed code an owning wrapper around a native mwMachSimCADCAMInputOperation held inside a
 * holder record, plus three plain data classes. The three constructors differ only in where the
 * inner object comes from. It is copied from a native object with kdm into a 508-byte block,
 * created with kdm's one-argument form, or taken as an existing holder. Whenever the 8-byte holder
 * allocation succeeds, rdg builds the holder stored in pMachSimCADCAMInputOperation. GetMWObject
 * goes through rdi, and both Dispose paths end in uyn. NamedTransform, Mounting and ToolJob only
 * store what is set on them.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using MeldeRix.Verifier;
namespace MeldeRix
{
    public unsafe partial class MachSimOperation
        : IDisposable
    {
        internal MachSimOperation(mwMachSimCADCAMInputOperation * source)
        {
            // Cleared first so the field is null if pResult is never set, for example when the
            // 8-byte holder allocation returns null.
            pMachSimCADCAMInputOperation = null;
            Native.DestructibleRecordAdc * pHolder = (Native.DestructibleRecordAdc *)Module1.@new(8u);
            // Marks that the try body finished; if kdm or rdg throws, it stays false and the
            // finally frees the raw holder block.
            bool holderDone = false;
            Native.DestructibleRecordAdc * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    mwMachSimCADCAMInputOperation * pTmp = (mwMachSimCADCAMInputOperation *)Module1.@new(508u);
                    bool tmpDone = false;
                    mwMachSimCADCAMInputOperation * pCopy = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // The 508-byte block is passed with source to kdm, and the result of
                            // that call, not pTmp, is what rdg receives.
                            pCopy = Module1.kdm(pTmp, source);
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
                    // Reached with pCopy null when the 508-byte allocation returned null.
                    pResult = Module1.rdg(pHolder, pCopy);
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
            pMachSimCADCAMInputOperation = pResult;
        }
        internal MachSimOperation(Native.DestructibleRecordAdc * source)
        {
            pMachSimCADCAMInputOperation = null;
            Native.DestructibleRecordAdc * pTmp = (Native.DestructibleRecordAdc *)Module1.@new(8u);
            bool tmpDone = false;
            Native.DestructibleRecordAdc * pResult = null;
            try
            {
                if (pTmp != null)
                {
                    // No inner copy is made here; the given holder is passed to rdg along with the
                    // new 8-byte block.
                    pResult = Module1.rdg(pTmp, source);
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
            pMachSimCADCAMInputOperation = pResult;
        }
        public MachSimOperation()
        {
            pMachSimCADCAMInputOperation = null;
            Native.DestructibleRecordAdc * pHolder = (Native.DestructibleRecordAdc *)Module1.@new(8u);
            bool holderDone = false;
            Native.DestructibleRecordAdc * pResult = null;
            try
            {
                if (pHolder != null)
                {
                    mwMachSimCADCAMInputOperation * pTmp = (mwMachSimCADCAMInputOperation *)Module1.@new(508u);
                    bool tmpDone = false;
                    mwMachSimCADCAMInputOperation * pCreated = null;
                    try
                    {
                        if (pTmp != null)
                        {
                            // The one-argument kdm form is used here, so no source object is
                            // involved; otherwise this constructor matches the copying one.
                            pCreated = Module1.kdm(pTmp);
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
                    pResult = Module1.rdg(pHolder, pCreated);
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
            pMachSimCADCAMInputOperation = pResult;
        }
        void DisposeNative()
        {
            uyn();
        }
        internal mwMachSimCADCAMInputOperation * GetMWObject()
        {
            // Passes the holder to rdi and returns its result unchanged; no null check happens
            // here.
            return Module1.rdi(pMachSimCADCAMInputOperation);
        }
        internal Native.DestructibleRecordAdc * GetMWObjectPtr()
        {
            // Hands out the holder pointer as stored, without passing it through rdi.
            return pMachSimCADCAMInputOperation;
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // disposing is true when called from Dispose(). The explicit path goes through
            // DisposeNative and the other calls uyn directly, so both reach uyn.
            if (disposing)
            {
                DisposeNative();
            }
            else
            {
                uyn();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Pairs a name with a TransformationMatrixd; both properties store and return values
        /// without checks.
        /// </summary>
        public class NamedTransform
        {
            string name;
            TransformationMatrixd matrix;
            public string Name
            {
                get { return name; }
                set { name = value; }
            }
            public TransformationMatrixd Matrix
            {
                get { return matrix; }
                set { matrix = value; }
            }
        }
        /// <summary>
        /// Groups three strings and one bool; the bool's getter and setter are marshaled as
        /// one-byte values.
        /// </summary>
        public class Mounting
        {
            string mountingPoint;
            string mountedEntity;
            string sourceMountingPoint;
            bool autoComputeTransferTransform;
            public string MountingPoint
            {
                get { return mountingPoint; }
                set { mountingPoint = value; }
            }
            public string MountedEntity
            {
                get { return mountedEntity; }
                set { mountedEntity = value; }
            }
            public string SourceMountingPoint
            {
                get { return sourceMountingPoint; }
                set { sourceMountingPoint = value; }
            }
            public bool AutoComputeTransferTransform
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get { return autoComputeTransferTransform; }
                [param: MarshalAs(UnmanagedType.U1)]
                set { autoComputeTransferTransform = value; }
            }
        }
        /// <summary>
        /// Stores two strings, Tool and AssociatedObject, with no validation; both start as null.
        /// </summary>
        public class ToolJob
        {
            string tool;
            string associatedObject;
            public string Tool
            {
                get { return tool; }
                set { tool = value; }
            }
            public string AssociatedObject
            {
                get { return associatedObject; }
                set { associatedObject = value; }
            }
        }
    }
}
namespace Standard
{
    [Microsoft.VisualC.MiscellaneousBits(64)]
    [Microsoft.VisualC.DebugInfoInPDB]
    [System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeAssignAct
    {
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void CopyAssignAct(NativeAssignAct* destination, NativeAssignAct* source)
        {
            Module1.qrb(destination, source);
        }
    }
}
