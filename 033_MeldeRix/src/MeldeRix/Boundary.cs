/*
 * Wraps native machining-verification objects in managed classes: tool shapes, barrel-mill flute
 * and position definitions, NC blocks, an NC interpreter, render options and a progress handler,
 * each holding a raw pointer into native memory. Managed code reaches the native object through
 * internal getters. Teardown follows the Dispose(bool) pattern, where the explicit path and the
 * finalizer path release the same native state, and the tool classes then chain to their base
 * cleanup. Native blocks come from Module1.@new and are built in place by a Module1 constructor
 * call; if that call throws, the raw block is freed with Module1.delete. TextureRenderer drives
 * fixed-function OpenGL texture state in matched BeginTextures/EndTextures calls, checking
 * glGetError after each GL call, and the remaining classes hold progress, collision-coloring and
 * verification-result data.
 */
namespace MeldeRix
{
    public partial class DiamondTurningTool : Tool
    {
        /// <summary>
        /// Points at a Native.DiamondTurningToolPtr, one level removed from the cadcam tool.
        /// GetMWTool goes through Module1 to reach the tool itself, and GetMWToolPtr hands out the
        /// wrapper unchanged.
        /// </summary>
        private unsafe Native.DiamondTurningToolPtr* ppTool;

        /// <summary>
        /// Reports a fixed ToolType, so code holding a base Tool reference can tell which concrete
        /// tool it has without a type test.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.DiamondTurningTool;
            }
        }

        /// <summary>
        /// Nothing is cached here; each call asks Module1 again, using the current ppTool.
        /// </summary>
        internal unsafe cadcam.mwDiamondTurningTool* GetMWTool()
        {
            return global::Module1.GetDiamondTurningTool(ppTool);
        }

        internal unsafe Native.DiamondTurningToolPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        /// <summary>
        /// On .NET Framework this attribute lets the method's handlers see corrupted-state
        /// exceptions, such as access violations raised during native teardown.
        /// </summary>
        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The flag is true when Dispose() is called and false on the finalizer path.
            // FinalizeNative runs in both branches; the disposing branch reaches it through
            // DestroyManaged.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // Placed in finally so the base Tool cleanup still runs when native teardown
                    // throws. The exception then continues to propagate after the base call.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // On the finalizer path only native state is released, because other managed
                    // objects may already have been finalized.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Managed-side teardown has nothing of its own to release, so it reduces to the native
        /// release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class RoundTurningTool : Tool
    {
        /// <summary>
        /// Wrapper pointer for the round turning tool. It is resolved to the cadcam object by
        /// GetMWTool and exposed raw by GetMWToolPtr.
        /// </summary>
        private unsafe Native.RoundTurningToolPtr* ppTool;

        /// <summary>
        /// A constant ToolType that identifies this subclass behind a Tool reference.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.RoundTurningTool;
            }
        }

        /// <summary>
        /// Resolves the wrapper through Module1 on every call; the result is not stored.
        /// </summary>
        internal unsafe cadcam.mwRoundTurningTool* GetMWTool()
        {
            return global::Module1.GetRoundTurningTool(ppTool);
        }

        internal unsafe Native.RoundTurningToolPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The same two-branch teardown as the other tool classes: native release first, then
            // base cleanup in a finally block.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // The base Dispose runs even if DestroyManaged throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Finalizer path: only native state is touched before the base class is told
                    // disposing is false.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Only forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class SquareTurningTool : Tool
    {
        /// <summary>
        /// Wrapper pointer for the square turning tool, dereferenced through Module1 in GetMWTool.
        /// </summary>
        private unsafe Native.SquareTurningToolPtr* ppTool;

        /// <summary>
        /// Fixed type tag for this subclass.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.SquareTurningTool;
            }
        }

        /// <summary>
        /// A fresh Module1 lookup through ppTool on each call.
        /// </summary>
        internal unsafe cadcam.mwSquareTurningTool* GetMWTool()
        {
            return global::Module1.GetSquareTurningTool(ppTool);
        }

        internal unsafe Native.SquareTurningToolPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches release native state and then call base.Dispose with the same flag
            // they received.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // In finally, so the base class is always told about the disposal, including
                    // when native release fails.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // The finalizer path skips the managed step and goes straight to the native
                    // release.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class TriangleTurningTool : Tool
    {
        /// <summary>
        /// Wrapper pointer for the triangle turning tool. GetMWToolPtr returns it as is, and
        /// GetMWTool unwraps it.
        /// </summary>
        private unsafe Native.TriangleTurningToolPtr* ppTool;

        /// <summary>
        /// Fixed type tag for this subclass.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.TriangleTurningTool;
            }
        }

        /// <summary>
        /// Unwraps ppTool through Module1 each time it is called.
        /// </summary>
        internal unsafe cadcam.mwTriangleTurningTool* GetMWTool()
        {
            return global::Module1.GetTriangleTurningTool(ppTool);
        }

        internal unsafe Native.TriangleTurningToolPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Same ordering rule as the sibling tool classes: this class releases its own native
            // state before the base class cleans up.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // The base cleanup still runs when DestroyManaged throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Native release only, as required on the finalizer path.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class ChainSawTool : Tool
    {
        /// <summary>
        /// Wrapper pointer for the chain saw tool, unwrapped by GetMWTool.
        /// </summary>
        private unsafe Native.ChainSawToolPtr* ppTool;

        /// <summary>
        /// Fixed type tag for this subclass.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.ChainSawTool;
            }
        }

        /// <summary>
        /// A Module1 lookup through ppTool on each call.
        /// </summary>
        internal unsafe cadcam.mwChainSawTool* GetMWTool()
        {
            return global::Module1.GetChainSawTool(ppTool);
        }

        internal unsafe Native.ChainSawToolPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The disposing branch goes through DestroyManaged and the finalizer branch calls
            // FinalizeNative directly; both then reach base.Dispose.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // The base cleanup is guaranteed to run by the finally block.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Native release only on the finalizer path.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class ToolFluteHeight : global::System.IDisposable
    {
        /// <summary>
        /// The flute-height definition nested in cadcam.mwBarrelAdvancedMill, held directly rather
        /// than through the extra wrapper level the tool classes use.
        /// </summary>
        private unsafe cadcam.mwBarrelAdvancedMill.FluteHeightDefinition* pFluteHeightDefinition;

        /// <summary>
        /// Returns the stored pointer itself, so callers work on the same native definition this
        /// object holds.
        /// </summary>
        internal unsafe cadcam.mwBarrelAdvancedMill.FluteHeightDefinition* GetFluteHeightDefinition()
        {
            return pFluteHeightDefinition;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // There is no base class to chain to, so each branch makes a single call, and both
            // branches end in FinalizeNative.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// Standard IDisposable entry point: release through Dispose(true), then SuppressFinalize
        /// so the garbage collector does not later finalize this object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Reached only after Dispose(true) returns. If Dispose(true) throws, this line is
            // skipped and the object stays registered for finalization.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class ToolAxialPosition : global::System.IDisposable
    {
        /// <summary>
        /// The axial-position definition nested in cadcam.mwBarrelAdvancedMill, held without an
        /// extra wrapper level.
        /// </summary>
        private unsafe cadcam.mwBarrelAdvancedMill.AxialPositionDefinition* pAxialPositionDefinition;

        /// <summary>
        /// Hands out the same native definition pointer this object holds.
        /// </summary>
        internal unsafe cadcam.mwBarrelAdvancedMill.AxialPositionDefinition* GetAxialPositionDefinition()
        {
            return pAxialPositionDefinition;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both the explicit and the finalizer branch end in FinalizeNative.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// Releases through Dispose(true), then takes the object off the finalization queue.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Skipped if Dispose(true) throws, which leaves finalization in place as a fallback.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class ToolRadialPosition : global::System.IDisposable
    {
        /// <summary>
        /// The radial-position definition nested in cadcam.mwBarrelAdvancedMill, stored as a direct
        /// pointer.
        /// </summary>
        private unsafe cadcam.mwBarrelAdvancedMill.RadialPositionDefinition* pRadialPositionDefinition;

        /// <summary>
        /// Returns the stored pointer unchanged.
        /// </summary>
        internal unsafe cadcam.mwBarrelAdvancedMill.RadialPositionDefinition* GetRadialPositionDefinition()
        {
            return pRadialPositionDefinition;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Either branch releases the native definition through FinalizeNative.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// The explicit release, followed by suppression of finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Runs only when Dispose(true) completed without throwing.
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class BarrelAdvancedMill : TypedRevolvedTool
    {
        /// <summary>
        /// Wrapper pointer for the barrel advanced mill. GetMWTool unwraps it to the
        /// cadcam.mwBarrelAdvancedMill whose nested definition types are held by the three classes
        /// above.
        /// </summary>
        private unsafe Native.BarrelAdvancedMillPtr* ppTool;

        /// <summary>
        /// Fixed type tag, overriding the one from TypedRevolvedTool.
        /// </summary>
        public override ToolType Type
        {
            get
            {
                return ToolType.BarrelAdvancedMill;
            }
        }

        /// <summary>
        /// Unwraps ppTool through Module1 on each call.
        /// </summary>
        internal unsafe cadcam.mwBarrelAdvancedMill* GetMWTool()
        {
            return global::Module1.GetBarrelAdvancedMill(ppTool);
        }

        internal unsafe Native.BarrelAdvancedMillPtr* GetMWToolPtr()
        {
            return ppTool;
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Native release first, then TypedRevolvedTool cleanup with the same disposing flag.
            if (disposing)
            {
                try
                {
                    DestroyManaged();
                }
                finally
                {
                    // In finally, so the base class cleanup runs even when native teardown throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    // Native release only on the finalizer path.
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    public partial class NCBlock : global::System.IDisposable
    {
        /// <summary>
        /// Points at a native NCBlock record. Every property below dereferences it at a fixed byte
        /// offset on each read, so the values reflect the record's current contents rather than a
        /// copy taken earlier.
        /// </summary>
        private unsafe global::NCBlock* pBlock;

        private bool disposed;

        public unsafe NCMoveType MoveType
        {
            get
            {
                // Reads a 32-bit integer at byte offset 4 and casts it to NCMoveType. No range
                // check is made, so an integer that matches no enum member comes through as an
                // unnamed enum value.
                return (NCMoveType)(*(global::System.Int32*)((global::System.IntPtr)pBlock + 4));
            }
        }

        public unsafe bool IsCut
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // A single byte at offset 8. Any non-zero byte counts as true, not only 1.
                return *(global::System.Byte*)((global::System.IntPtr)pBlock + 8) != 0;
            }
        }

        public unsafe bool IsJump
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // The next byte, at offset 9, tested against zero the same way as IsCut.
                return *(global::System.Byte*)((global::System.IntPtr)pBlock + 9) != 0;
            }
        }

        public unsafe Vectorf Position
        {
            get
            {
                // Builds a new Vectorf from the BoundingDataBd that starts at offset 12, calling
                // Module1 once per component with the same address.
                return new Vectorf(global::Module1.GetBoundingDataBdX((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 12)), global::Module1.GetBoundingDataBdY((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 12)), global::Module1.GetBoundingDataBdZ((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 12)));
            }
        }

        public unsafe Vectorf Center
        {
            get
            {
                // The same pattern at offset 24, 12 bytes after Position. The four vector records
                // start at 12, 24, 36 and 48, one directly after another.
                return new Vectorf(global::Module1.GetBoundingDataBdX((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 24)), global::Module1.GetBoundingDataBdY((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 24)), global::Module1.GetBoundingDataBdZ((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 24)));
            }
        }

        public unsafe Vectorf Orientation
        {
            get
            {
                // Third vector record, at offset 36, read component by component through Module1.
                return new Vectorf(global::Module1.GetBoundingDataBdX((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 36)), global::Module1.GetBoundingDataBdY((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 36)), global::Module1.GetBoundingDataBdZ((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 36)));
            }
        }

        public unsafe Vectorf ArcPlaneNormal
        {
            get
            {
                // Fourth vector record, at offset 48. Each access builds a fresh Vectorf.
                return new Vectorf(global::Module1.GetBoundingDataBdX((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 48)), global::Module1.GetBoundingDataBdY((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 48)), global::Module1.GetBoundingDataBdZ((global::BoundingDataBd*)((global::System.IntPtr)pBlock + 48)));
            }
        }

        public unsafe float RollAroundOrientation
        {
            get
            {
                // A 32-bit float at offset 60, immediately after the vector record that starts at
                // 48 (48 + 12 = 60).
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 60);
            }
        }

        public unsafe int ToolArrayNumber
        {
            get
            {
                // A 32-bit integer at offset 108, directly followed by ToolIndexInArray at 112.
                return *(global::System.Int32*)((global::System.IntPtr)pBlock + 108);
            }
        }

        public unsafe int ToolIndexInArray
        {
            get
            {
                // A 32-bit integer at offset 112.
                return *(global::System.Int32*)((global::System.IntPtr)pBlock + 112);
            }
        }

        public unsafe bool Collision
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // A byte at offset 116; non-zero means true. DidCutMaterial uses the byte right
                // after it.
                return *(global::System.Byte*)((global::System.IntPtr)pBlock + 116) != 0;
            }
        }

        public unsafe bool DidCutMaterial
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // A byte at offset 117, tested against zero.
                return *(global::System.Byte*)((global::System.IntPtr)pBlock + 117) != 0;
            }
        }

        public unsafe float ThreadPitch
        {
            get
            {
                // A 32-bit float at offset 120; ThreadOffset follows at 124.
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 120);
            }
        }

        public unsafe float ThreadOffset
        {
            get
            {
                // A 32-bit float at offset 124, the highest offset read by this class.
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 124);
            }
        }

        public unsafe float SweepAngle
        {
            get
            {
                // Declared after the thread fields but stored earlier, at offset 96. SweepAngle,
                // HeightChange and RadiusChange occupy 96, 100 and 104, just ahead of
                // ToolArrayNumber at 108.
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 96);
            }
        }

        public unsafe float HeightChange
        {
            get
            {
                // A 32-bit float at offset 100.
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 100);
            }
        }

        public unsafe float RadiusChange
        {
            get
            {
                // A 32-bit float at offset 104.
                return *(global::System.Single*)((global::System.IntPtr)pBlock + 104);
            }
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in FinalizeNative; only the disposing branch goes through
            // DestroyManaged.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// The explicit release, then suppression of finalization so the native release is not
        /// repeated by the garbage collector.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Forwards to the native release.
        /// </summary>
        private void DestroyManaged()
        {
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Holds no state and has only an empty constructor.
    /// </summary>
    public class MeshHelper
    {
        public MeshHelper()
        {
        }
    }
}

namespace MeldeRix
{
    public partial class NCParser : global::System.IDisposable
    {
        /// <summary>
        /// The interpreter created in the constructor. It is assigned before initialization runs.
        /// </summary>
        private unsafe VerifierUtil.mwvNcInterpreter* pInterpreter;

        private bool disposed;

        /// <summary>
        /// Builds the native interpreter in three steps: allocate, construct in place, then
        /// initialize.
        /// </summary>
        public unsafe NCParser()
        {
            disposed = false;
            VerifierUtil.mwvNcInterpreter* pmwvNcInterpreter;
            // Allocates 848 bytes of native memory for the interpreter and runs its constructor in
            // place. If the constructor throws, constructed stays false and the finally block frees the
            // raw allocation, so no memory leaks.
            VerifierUtil.mwvNcInterpreter* ptr = (VerifierUtil.mwvNcInterpreter*)global::Module1.@new(848u);
            // Stays false only if ConstructNcInterpreter throws, because both normal branches set
            // it.
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    // Runs the native constructor on the raw block and keeps the pointer it
                    // returns.
                    pmwvNcInterpreter = global::Module1.ConstructNcInterpreter(ptr);
                    constructed = true;
                }
                else
                {
                    // When the allocation returns null, the pointer is stored as null and constructed is
                    // still set, so delete is not called on a null block.
                    pmwvNcInterpreter = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(ptr);
                }
            }
            // Assigned before InitializeNcInterpreter, so if initialization throws, the field
            // already holds the constructed interpreter.
            pInterpreter = pmwvNcInterpreter;
            // Reached only when construction succeeded or the allocation returned null.
            // pmwvNcInterpreter is definitely assigned on every path that gets here.
            global::Module1.InitializeNcInterpreter(pmwvNcInterpreter);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in FinalizeNative.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// The explicit release, then suppression of finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        private void DestroyManaged()
        {
            // Forwards to the native release.
            FinalizeNative();
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Stores a native colour-scheme pointer passed in by assembly code. The class has no Dispose
    /// and never frees that pointer.
    /// </summary>
    public class ColorScheme
    {
        private unsafe global::mwMachSimVerifierColorScheme* m_pColorScheme;

        internal unsafe ColorScheme(global::mwMachSimVerifierColorScheme* colorScheme)
        {
            // Keeps the caller's pointer as is, without allocating or copying a native object.
            m_pColorScheme = colorScheme;
        }
    }
}

namespace MeldeRix
{
    public partial class TextureRenderer
    {
        /// <summary>
        /// Named OpenGL enum values used by the fixed-function texture calls in BeginTextures and
        /// EndTextures.
        /// </summary>
        private const uint GlTexture2D = 3553u;

        private const uint GlTextureGenS = 3168u;

        private const uint GlTextureGenT = 3169u;

        private const uint GlTextureMagFilter = 10240u;

        private const uint GlTextureMinFilter = 10241u;

        private const int GlLinear = 9729;

        private const int GlLinearMipmapLinear = 9987;

        private const uint GlS = 8192u;

        private const uint GlT = 8193u;

        private const uint GlTextureGenMode = 9472u;

        private const int GlSphereMap = 9218;

        /// <summary>
        /// Bitmaps whose count sets the valid range for SelectedTexture. The constructor starts the
        /// list empty.
        /// </summary>
        private global::System.Collections.Generic.List<global::System.Drawing.Bitmap> images;

        private int selectedTexture;

        /// <summary>
        /// GL texture names, indexed by selectedTexture when binding. The array stays empty until
        /// BeginTextures calls PrepareTextures.
        /// </summary>
        private uint[] textureIDs;

        /// <summary>
        /// Gates both BeginTextures and EndTextures. While it is false, neither method changes any
        /// GL state.
        /// </summary>
        private bool texturesEnabled;

        public bool TexturesEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return texturesEnabled;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                texturesEnabled = value;
            }
        }

        public int SelectedTexture
        {
            get
            {
                return selectedTexture;
            }
            set
            {
                // Accepts 0 to images.Count - 1. With 3 images, 2 is stored and 3 or -1 throws
                // InteropException. With no images every set throws, while the getter still
                // returns the initial 0.
                if (value >= 0 && value < images.Count)
                {
                    selectedTexture = value;
                }
                else
                {
                    throw new global::MeldeRix.InteropException("Invalid Texture Index!");
                }
            }
        }

        public TextureRenderer()
        {
            images = new global::System.Collections.Generic.List<global::System.Drawing.Bitmap>();
            selectedTexture = 0;
            // Zero-length rather than null, so the Length == 0 test in BeginTextures triggers
            // preparation on first use.
            textureIDs = new uint[0];
            texturesEnabled = false;
        }

        public void ReInitialize()
        {
            FreeResources();
        }

        /// <summary>
        /// Sets up sphere-mapped 2D texturing for the selected texture. Pair each call with
        /// EndTextures and leave TexturesEnabled unchanged in between, because EndTextures skips
        /// its cleanup while the flag is off.
        /// </summary>
        public void BeginTextures()
        {
            if (texturesEnabled)
            {
                // glGetError returns 0 when no error is pending. Checking first means an error
                // left by earlier GL calls is reported before any texture state changes, instead
                // of being blamed on glBindTexture.
                uint pendingError = global::Module1.glGetError();
                if (pendingError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", pendingError));
                }
                // Texture names are created on the first call, when the array is empty; later
                // calls reuse them.
                if (textureIDs.Length == 0)
                {
                    PrepareTextures();
                }
                // Indexes textureIDs by selectedTexture, so after preparation the array needs an
                // entry at that index or this line throws IndexOutOfRangeException.
                global::Module1.glBindTexture(GlTexture2D, textureIDs[selectedTexture]);
                // Each GL call is followed by glGetError, and any non-zero code throws with that
                // code in the message. State enabled by earlier calls in this method is not rolled
                // back.
                uint bindError = global::Module1.glGetError();
                if (bindError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", bindError));
                }
                global::Module1.glEnable(GlTexture2D);
                uint texture2DEnableError = global::Module1.glGetError();
                if (texture2DEnableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", texture2DEnableError));
                }
                // GL generates the S and T texture coordinates instead of taking them per vertex;
                // the generation mode is set further down.
                global::Module1.glEnable(GlTextureGenS);
                uint genSEnableError = global::Module1.glGetError();
                if (genSEnableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genSEnableError));
                }
                global::Module1.glEnable(GlTextureGenT);
                uint genTEnableError = global::Module1.glGetError();
                if (genTEnableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genTEnableError));
                }
                // Magnification uses plain linear filtering, and minification blends between
                // mipmap levels. Both settings apply to the texture just bound.
                global::Module1.glTexParameteri(GlTexture2D, GlTextureMagFilter, GlLinear);
                uint magFilterError = global::Module1.glGetError();
                if (magFilterError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", magFilterError));
                }
                global::Module1.glTexParameteri(GlTexture2D, GlTextureMinFilter, GlLinearMipmapLinear);
                uint minFilterError = global::Module1.glGetError();
                if (minFilterError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", minFilterError));
                }
                // S and T both use sphere mapping, so the coordinates come from the eye-space
                // reflection direction and the image behaves like an environment map.
                global::Module1.glTexGeni(GlS, GlTextureGenMode, GlSphereMap);
                uint genModeSError = global::Module1.glGetError();
                if (genModeSError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genModeSError));
                }
                global::Module1.glTexGeni(GlT, GlTextureGenMode, GlSphereMap);
                uint genModeTError = global::Module1.glGetError();
                if (genModeTError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genModeTError));
                }
            }
        }

        /// <summary>
        /// Undoes BeginTextures: unbinds by binding name 0, then disables 2D texturing and both
        /// coordinate generators. Filter parameters stay with the texture object, and the
        /// generation modes have no effect once generation is disabled, so neither is reset.
        /// </summary>
        public void EndTextures()
        {
            if (texturesEnabled)
            {
                // Binding texture name 0 restores the default texture on the GL_TEXTURE_2D target.
                global::Module1.glBindTexture(GlTexture2D, 0u);
                uint unbindError = global::Module1.glGetError();
                if (unbindError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", unbindError));
                }
                global::Module1.glDisable(GlTexture2D);
                uint texture2DDisableError = global::Module1.glGetError();
                if (texture2DDisableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", texture2DDisableError));
                }
                global::Module1.glDisable(GlTextureGenS);
                uint genSDisableError = global::Module1.glGetError();
                if (genSDisableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genSDisableError));
                }
                global::Module1.glDisable(GlTextureGenT);
                uint genTDisableError = global::Module1.glGetError();
                if (genTDisableError != 0)
                {
                    throw new global::System.Exception(string.Format("GLenum: {0}", genTDisableError));
                }
            }
        }

        /// <summary>
        /// The same error check as the inline ones, callable from elsewhere in the assembly; it
        /// throws on any non-zero glGetError result.
        /// </summary>
        internal void CheckGLError()
        {
            uint error = global::Module1.glGetError();
            if (error != 0)
            {
                throw new global::System.Exception(string.Format("GLenum: {0}", error));
            }
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Holds no state; its constructor does nothing beyond the allocation itself.
    /// </summary>
    public class ToolFactory
    {
        public ToolFactory()
        {
        }
    }
}

namespace MeldeRix
{
    public abstract partial class VerificationProgressHandlerInt : global::System.EventArgs, global::System.IDisposable
    {
        /// <summary>
        /// Native handler created in the constructor with a reference to this managed object.
        /// GetMWObject passes it to native code.
        /// </summary>
        private unsafe VerificationProgressHandler* pVerificationProgressHandler;

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// The explicit release, followed by suppression of finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Allocates an 8-byte native block and constructs the handler in place, passing this
        /// object. This base constructor runs before any derived constructor body, so fields of a
        /// subclass are still unset when the native handler is built.
        /// </summary>
        public unsafe VerificationProgressHandlerInt()
        {
            VerificationProgressHandler* pNewHandler;
            VerificationProgressHandler* ptr = (VerificationProgressHandler*)global::Module1.@new(8u);
            // Stays false only if ConstructVerificationProgressHandler throws. In that case the
            // finally block frees the raw block.
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    pNewHandler = global::Module1.ConstructVerificationProgressHandler(ptr, this);
                    constructed = true;
                }
                else
                {
                    // A null allocation leaves the handler pointer null, and constructed is set so
                    // delete is not called on it.
                    pNewHandler = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(ptr);
                }
            }
            // Assigned after the try/finally, so the field never holds a block whose construction
            // failed.
            pVerificationProgressHandler = pNewHandler;
        }

        /// <summary>
        /// The abstract members form the callback surface that subclasses implement.
        /// VerifierProgress implements them by storing state and calling its notification delegate.
        /// </summary>
        public abstract void SetJob(VerifierProgressType job);

        public abstract void SetInfo(string info);

        public abstract void SetCaption(string caption);

        public abstract void Show();

        public abstract void Close();

        public abstract void SetStyles(uint styles);

        public abstract void AddStyles(uint styles);

        /// <summary>
        /// The bool result is marshalled as a single byte.
        /// </summary>
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public abstract bool IsAborted();

        public abstract void SetAborted([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool abort);

        public abstract void SetStepCount(uint stepCount);

        /// <summary>
        /// Returns a uint; VerifierProgress always returns 0 from this and from StepIt.
        /// </summary>
        public abstract uint SetPos(uint value);

        public abstract uint StepIt(uint stepCount);

        public abstract void Reset();

        private void DestroyManaged()
        {
            FinalizeNative();
        }

        /// <summary>
        /// Returns the native handler pointer without a null check. It is null if the allocation in
        /// the constructor returned null.
        /// </summary>
        internal unsafe VerificationProgressHandler* GetMWObject()
        {
            return pVerificationProgressHandler;
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Records progress reported through the handler interface in plain fields and invokes a single
    /// callback so a listener can read the new state through the properties.
    /// </summary>
    public class VerifierProgress : VerificationProgressHandlerInt
    {
        public delegate void NotificationFunc();

        /// <summary>
        /// Invoked after most state changes. It takes no arguments, so listeners read the new
        /// values through the public properties. SetJob, SetStepCount and the Abort setter do not
        /// invoke it.
        /// </summary>
        internal VerifierProgress.NotificationFunc m_notifFunction;

        internal VerifierProgressType job;

        internal string info;

        internal string caption;

        internal bool isShown;

        internal bool isClosed;

        internal ProgressStyle style;

        internal bool isAborted;

        /// <summary>
        /// Stored as int even though the interface passes uint; SetStepCount, SetPos and StepIt
        /// cast on the way in.
        /// </summary>
        internal int totalStepCount;

        internal int currentStep;

        public VerifierProgressType JobType
        {
            get
            {
                return job;
            }
        }

        public string Info
        {
            get
            {
                return info;
            }
        }

        public string Caption
        {
            get
            {
                return caption;
            }
        }

        public bool IsShown
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return isShown;
            }
        }

        public bool IsClosed
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return isClosed;
            }
        }

        public ProgressStyle Style
        {
            get
            {
                return style;
            }
        }

        public bool Abort
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return isAborted;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                // Writes the flag without invoking the callback, unlike SetAborted.
                isAborted = value;
            }
        }

        public int TotalStepCount
        {
            get
            {
                return totalStepCount;
            }
        }

        public int CurrentStep
        {
            get
            {
                return currentStep;
            }
        }

        /// <summary>
        /// The base constructor has already built the native handler by the time this body runs.
        /// Reset invokes the callback, so a null notifFunc throws here; initialized then stays
        /// false and the finally disposes the object before the exception leaves the constructor.
        /// </summary>
        public VerifierProgress(VerifierProgress.NotificationFunc notifFunc)
        {
            bool initialized = false;
            try
            {
                m_notifFunction = notifFunc;
                Reset();
                initialized = true;
            }
            finally
            {
                if (!initialized)
                {
                    Dispose(true);
                }
            }
        }

        /// <summary>
        /// Changes the job without notifying, so listeners see the new job type only at the next
        /// notifying call.
        /// </summary>
        public override void SetJob(VerifierProgressType job)
        {
            this.job = job;
        }

        public override void SetInfo(string info)
        {
            this.info = info;
            // Notifies after the field is set, so the callback already reads the new info.
            m_notifFunction.Invoke();
        }

        public override void SetCaption(string info)
        {
            this.caption = info;
            m_notifFunction.Invoke();
        }

        /// <summary>
        /// Show and Close keep isShown and isClosed opposite each other. Before either is called,
        /// Reset leaves both false.
        /// </summary>
        public override void Show()
        {
            isShown = true;
            isClosed = false;
            m_notifFunction.Invoke();
        }

        public override void Close()
        {
            isClosed = true;
            isShown = false;
            m_notifFunction.Invoke();
        }

        public override void SetStyles(uint styles)
        {
            // Replaces the whole style mask with the cast value, whereas AddStyles merges into the
            // existing mask.
            style = (ProgressStyle)styles;
            m_notifFunction.Invoke();
        }

        public override void AddStyles(uint styles)
        {
            // Widens both values to long, ORs them and casts back, so bits only accumulate. Style
            // 0x1 with styles 0x4 becomes 0x5, and adding 0x4 again leaves 0x5. Within this class
            // only SetStyles and Reset clear bits.
            style = (ProgressStyle)((long)style | (long)((ulong)styles));
            m_notifFunction.Invoke();
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool IsAborted()
        {
            return isAborted;
        }

        public override void SetAborted([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool abort)
        {
            // Unlike the Abort setter, this path notifies the listener.
            isAborted = abort;
            m_notifFunction.Invoke();
        }

        public override void SetStepCount(uint stepCount)
        {
            // Records the total without notifying, so listeners see the new total only at the next
            // notifying call.
            totalStepCount = (int)stepCount;
        }

        public override uint SetPos(uint value)
        {
            // Sets an absolute position, notifies, and always returns 0.
            currentStep = (int)value;
            m_notifFunction.Invoke();
            return 0u;
        }

        public override uint StepIt(uint stepCount)
        {
            // Adds to the current step: at 5, StepIt(3) gives 8. Nothing here limits currentStep
            // to totalStepCount.
            currentStep += (int)stepCount;
            m_notifFunction.Invoke();
            return 0u;
        }

        /// <summary>
        /// Restores the starting state and notifies once. The job field is not touched, so it keeps
        /// its last value across a reset.
        /// </summary>
        public override void Reset()
        {
            caption = string.Empty;
            info = string.Empty;
            isAborted = false;
            isClosed = false;
            isShown = false;
            style = ProgressStyle.NoStyle;
            currentStep = 0;
            totalStepCount = 0;
            m_notifFunction.Invoke();
        }
    }
}

namespace MeldeRix
{
    public class RenderOptions : global::System.IDisposable
    {
        /// <summary>
        /// Bit flags for RequestAttributes and IsAttributeRequested. All is 0x3F, the OR of the six
        /// single-bit values 1, 2, 4, 8, 0x10 and 0x20.
        /// </summary>
        public enum AttributeFlags
        {
            All = 0x3F,
            Collision = 4,
            ChunkId = 8,
            OperationId = 2,
            Deviation = 1,
            MoveId = 0x20,
            ToolId = 0x10
        }

        /// <summary>
        /// Native options block created by either constructor and deleted on Dispose. The field is
        /// set to null after deletion.
        /// </summary>
        private unsafe VerifierUtil.RenderOptions* nativeRenderOptions;

        public unsafe bool ShowEdges
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                // Each property forwards to Module1 with the native pointer, so nothing is cached
                // on the managed side.
                return global::Module1.GetShowEdges(nativeRenderOptions);
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                global::Module1.SetShowEdges(nativeRenderOptions, value);
            }
        }

        public unsafe bool ShowColorEdges
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return global::Module1.GetShowColorEdges(nativeRenderOptions);
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                global::Module1.SetShowColorEdges(nativeRenderOptions, value);
            }
        }

        public unsafe bool ReduceTVertices
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return global::Module1.GetReduceTVertices(nativeRenderOptions);
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                global::Module1.SetReduceTVertices(nativeRenderOptions, value);
            }
        }

        /// <summary>
        /// Read-only here; change the mask through RequestAttributes.
        /// </summary>
        public unsafe int RequestedAttributes
        {
            get
            {
                return global::Module1.GetRequestedAttributes(nativeRenderOptions);
            }
        }

        /// <summary>
        /// Allocates 12 bytes and constructs the options with the given flags and attribute mask,
        /// for example AttributeFlags.Collision | AttributeFlags.ToolId, which is 4 | 0x10 = 0x14.
        /// </summary>
        public unsafe RenderOptions([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool showEdges, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool showColorEdges, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool reduceTVertices, int requestedAttributes)
        {
            VerifierUtil.RenderOptions* nativeRenderOptions;
            VerifierUtil.RenderOptions* ptr = (VerifierUtil.RenderOptions*)global::Module1.@new(12u);
            // Stays false only if the native constructor throws, in which case the raw block is
            // deleted in finally.
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    nativeRenderOptions = global::Module1.ConstructRenderOptions(ptr, showEdges, showColorEdges, reduceTVertices, requestedAttributes);
                    constructed = true;
                }
                else
                {
                    nativeRenderOptions = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(ptr);
                }
            }
            // Assigned only after the try/finally, so the field never points at a block whose
            // construction failed.
            this.nativeRenderOptions = nativeRenderOptions;
        }

        /// <summary>
        /// Same allocation as the other constructor, but the option values come from the native
        /// default constructor.
        /// </summary>
        public unsafe RenderOptions()
        {
            VerifierUtil.RenderOptions* nativeRenderOptions;
            VerifierUtil.RenderOptions* ptr = (VerifierUtil.RenderOptions*)global::Module1.@new(12u);
            bool constructed = false;
            try
            {
                if (ptr != null)
                {
                    nativeRenderOptions = global::Module1.ConstructRenderOptions(ptr);
                    constructed = true;
                }
                else
                {
                    nativeRenderOptions = null;
                    constructed = true;
                }
            }
            finally
            {
                if (!constructed)
                {
                    global::Module1.delete(ptr);
                }
            }
            this.nativeRenderOptions = nativeRenderOptions;
        }

        public unsafe void RequestAttributes(int attributes, [global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool request)
        {
            // Passes the attribute bits and the request flag to Module1 unchanged.
            global::Module1.RequestRenderAttributes(nativeRenderOptions, attributes, request);
        }

        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public unsafe bool IsAttributeRequested(int attribute)
        {
            // Asks Module1 about one attribute value, such as a single AttributeFlags member.
            return global::Module1.IsRenderAttributeRequested(nativeRenderOptions, attribute);
        }

        [global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // The two branches call different methods, but both delete the block and clear the
            // field.
            if (disposing)
            {
                DestroyManaged();
            }
            else
            {
                FinalizeNative();
            }
        }

        /// <summary>
        /// The explicit release, followed by suppression of finalization.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            global::System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Deletes the block if present and clears the field, so a second Dispose finds null and
        /// does nothing.
        /// </summary>
        private unsafe void DestroyManaged()
        {
            VerifierUtil.RenderOptions* ptr = nativeRenderOptions;
            if (ptr != null)
            {
                global::Module1.delete(ptr);
            }
            nativeRenderOptions = null;
        }

        /// <summary>
        /// Identical to DestroyManaged, so the explicit and finalizer paths release the block the
        /// same way.
        /// </summary>
        private unsafe void FinalizeNative()
        {
            VerifierUtil.RenderOptions* ptr = nativeRenderOptions;
            if (ptr != null)
            {
                global::Module1.delete(ptr);
            }
            nativeRenderOptions = null;
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Three independent flags with a copy constructor and a flag-by-flag equality test. There is
    /// no native state.
    /// </summary>
    public class CollisionColorMode
    {
        private bool m_collisionColoringEnabled;

        private bool m_collisionColorProjectionEnabled;

        private bool m_markCollidingToolElementOnly;

        public bool CollisionColoringEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_collisionColoringEnabled;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_collisionColoringEnabled = value;
            }
        }

        public bool CollisionColorProjectionEnabled
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_collisionColorProjectionEnabled;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_collisionColorProjectionEnabled = value;
            }
        }

        public bool MarkCollidingToolElementOnly
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return m_markCollidingToolElementOnly;
            }
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            set
            {
                m_markCollidingToolElementOnly = value;
            }
        }

        /// <summary>
        /// Copies the three flags. A null argument throws NullReferenceException on the first field
        /// read.
        /// </summary>
        public CollisionColorMode(CollisionColorMode collisionColorMode)
        {
            m_collisionColoringEnabled = collisionColorMode.m_collisionColoringEnabled;
            m_collisionColorProjectionEnabled = collisionColorMode.m_collisionColorProjectionEnabled;
            m_markCollidingToolElementOnly = collisionColorMode.m_markCollidingToolElementOnly;
        }

        /// <summary>
        /// Defaults: collision coloring on, projection off, and marking restricted to the colliding
        /// tool element off.
        /// </summary>
        public CollisionColorMode()
        {
            m_collisionColoringEnabled = true;
            m_collisionColorProjectionEnabled = false;
            m_markCollidingToolElementOnly = false;
        }

        /// <summary>
        /// An instance method taking one argument, so it is called as a.op_Equality(b). It returns
        /// true only when all three flags match, and a null argument throws NullReferenceException.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialName]
        [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool op_Equality(CollisionColorMode c)
        {
            // The result is built as a byte and turned into a bool by comparing it with zero.
            global::System.Byte b;
            if (m_collisionColoringEnabled == c.m_collisionColoringEnabled && m_collisionColorProjectionEnabled == c.m_collisionColorProjectionEnabled && m_markCollidingToolElementOnly == c.m_markCollidingToolElementOnly)
            {
                b = 1;
            }
            else
            {
                b = 0;
            }
            return b != 0;
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// One verification result with its material-removal flag, move and tool ids. The fields are
    /// internal, so only code in this assembly fills them, and outside callers can only read them.
    /// </summary>
    public class BufferedResult
    {
        internal VerificationResult result;

        internal bool materialRemoved;

        /// <summary>
        /// Held as a float, while ToolId is an int.
        /// </summary>
        internal float moveId;

        internal int toolId;

        public VerificationResult Result
        {
            get
            {
                return result;
            }
        }

        public bool MaterialRemoved
        {
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                return materialRemoved;
            }
        }

        public float MoveId
        {
            get
            {
                return moveId;
            }
        }

        public int ToolId
        {
            get
            {
                return toolId;
            }
        }

        /// <summary>
        /// Leaves every field at its default value until assembly code sets it.
        /// </summary>
        public BufferedResult()
        {
        }
    }
}

namespace MeldeRix
{
    /// <summary>
    /// Details of one gouge: its size, position, block number and description, and tool number. The
    /// fields are internal, so only code in this assembly sets them.
    /// </summary>
    public class GougeReport
    {
        internal float gougeSize;

        internal Vectorf position;

        internal uint blockNumber;

        /// <summary>
        /// Until set, BlockDescription returns null rather than an empty string.
        /// </summary>
        internal string blockDesc;

        internal int toolNumber;

        public float GougeSize
        {
            get
            {
                return gougeSize;
            }
        }

        public Vectorf Position
        {
            get
            {
                return position;
            }
        }

        public uint BlockNumber
        {
            get
            {
                return blockNumber;
            }
        }

        public string BlockDescription
        {
            get
            {
                return blockDesc;
            }
        }

        public int ToolNumber
        {
            get
            {
                return toolNumber;
            }
        }

        /// <summary>
        /// Leaves every field at its default value until assembly code fills the report.
        /// </summary>
        public GougeReport()
        {
        }
    }
}
