/*
 * Wraps a native curve for managed callers: it exposes the curve's degree and space model,
 * serializes it and combines curves in place. Each instance owns one NativeCurve pointer, built
 * from either an existing NativeCurve or a copied mwCurve. Every query first turns that pointer
 * into an mwCurve pointer with Module1.mdn. Dispose and the finalizer both reach
 * DisposeNativeCurve, which clears the field, so a later call does nothing. The FromArc overloads
 * fill in defaults and forward to a wider overload.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

using Native;
using cadcam;

using System.Runtime.Serialization;

using System.Security.Permissions;
using System.Security.Principal;

namespace MeldeRix
{
    [Serializable]
    public partial class Curve : ISerializable, IDisposable
    {
        private unsafe Native.NativeCurve *ppCurve;
        internal unsafe mwCurve* GetMWCurve()
        {
            return Module1.mdn(this.ppCurve);
        }
        internal unsafe Curve(Native.NativeCurve *source)
        {
            this.ppCurve = null;
            Native.NativeCurve *ptr = (Native.NativeCurve *)Module1.@new(8);
            bool ok = false;
            Native.NativeCurve* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    Native.NativeCurve *result = Module1.rzb(ptr, source);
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
            this.ppCurve = created;
        }
        /// <summary>
        /// Copies source into a fresh 12-byte mwCurve block with Module1.sau before wrapping it, so
        /// the caller keeps its own object. If the copy throws, the inner finally releases only
        /// that block, and the outer finally then releases the 8-byte wrapper block.
        /// </summary>
        internal unsafe Curve(mwCurve *source)
        {
            this.ppCurve = null;
            Native.NativeCurve *ptr = (Native.NativeCurve *)Module1.@new(8);
            bool ok = false;
            Native.NativeCurve* created;
            try
            {
                if (ptr == null)
                {
                    created = null;
                }
                else
                {
                    mwCurve *copyPtr = (mwCurve*)Module1.@new(12);
                    bool copyOk = false;
                    mwCurve* copy;
                    try
                    {
                        if (copyPtr == null)
                        {
                            copy = null;
                        }
                        else
                        {
                            copy = Module1.sau(copyPtr, source);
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
                    created = Module1.rzb(ptr, copy);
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
            this.ppCurve = created;
        }

        public unsafe short Degree
        {
            get
            {
                return Module1.scd(Module1.mdn(this.ppCurve));
            }
        }
        public unsafe CurveSpaceModel SpaceModel
        {
            get
            {
                return (CurveSpaceModel)Module1.scc(Module1.mdn(this.ppCurve));
            }
        }

        ~Curve()
        {
            this.Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeNativeCurve();
                return;
            }
            this.DisposeNativeCurve();
        }
        /// <summary>
        /// Runs Module1.rzc on the wrapper, then returns its block to Module1.delete, then nulls
        /// the field. A second call finds null and skips both steps.
        /// </summary>
        private unsafe void DisposeNativeCurve()
        {
            Native.NativeCurve *ptr = this.ppCurve;
            unsafe
            {
                if (ptr != null)
                {
                    Module1.rzc(ptr);
                    Module1.delete(ptr);
                }
            }
            this.ppCurve = null;
        }
        /// <summary>
        /// Writes SpaceModel, Degree and Knots first. It then writes the control points in the form
        /// that matches the space model: ControlPoints for spaceModelR3 and ControlPointsUV for
        /// spaceModelR2. Any other model throws InteropException, and by then the first three
        /// values are already in info.
        /// </summary>
        public virtual unsafe void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            CurveSpaceModel spaceModel = (CurveSpaceModel)Module1.scc(Module1.mdn(this.ppCurve));
            info.AddValue("SpaceModel", spaceModel);
            short degree = Module1.scd(Module1.mdn(this.ppCurve));
            info.AddValue("Degree", degree);
            info.AddValue("Knots", this.Knots);
            switch (Module1.scc(Module1.mdn(this.ppCurve)))
            {
                case mwCurve.spaceModel.spaceModelR3:
                    info.AddValue("ControlPoints", this.ControlPoints);
                    return;
                case mwCurve.spaceModel.spaceModelR2:
                    info.AddValue("ControlPoints", this.ControlPointsUV);
                    return;
            }
            CurveSpaceModel spaceModel2 = (CurveSpaceModel)Module1.scc(Module1.mdn(this.ppCurve));
            throw new InteropException("Invalid Curve Type: " + spaceModel2);
        }
        /// <summary>
        /// Passes curve2's mwCurve to Module1.sbs together with curve1's and returns curve1 itself,
        /// so the result is the same instance, not a new curve. A null argument throws
        /// NullReferenceException when its field is read.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static Curve op_AdditionAssignment(Curve curve1, Curve curve2)
        {
            unsafe
            {
                mwCurve *ppCurve2 = Module1.mdn(curve2.ppCurve);
                Module1.sbs(Module1.mdn(curve1.ppCurve), ppCurve2);
            }
            return curve1;
        }
        /// <summary>
        /// Forwards to the six-argument overload with 1 as the last argument.
        /// </summary>
        public static Curve FromArc(Point3d<double> startPoint, Point3d<double> endPoint, Point3d<double> centerPoint, Point3d<double> normal, double radius)
        {
            return FromArc(startPoint, endPoint, centerPoint, normal, radius, 1);
        }
        /// <summary>
        /// Takes the radius as the length of the vector between startPoint and centerPoint. For
        /// example, start (3,4,0) and center (0,0,0) give a radius of 5. endPoint plays no part in
        /// the radius.
        /// </summary>
        public static Curve FromArc(Point3d<double> startPoint, Point3d<double> endPoint, Point3d<double> centerPoint, Point3d<double> normal)
        {
            double radius = (new Vectord(centerPoint) - new Vectord(startPoint)).Length;
            return FromArc(startPoint, endPoint, centerPoint, normal, radius, 1);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
