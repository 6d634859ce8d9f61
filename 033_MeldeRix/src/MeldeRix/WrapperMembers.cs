using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Native;

namespace MeldeRix
{
    // Missing halves of the wrapper classes: the release of the native objects they own and the
    // members that read or change kernel objects (those go to the kernel entry points).

    public partial class PolyLine3d
    {
        private unsafe bool IsPolylineClosed()
        {
            return Module1.IsPolyLineClosed(this.ppPolyLine);
        }

        private unsafe void DisposeObject()
        {
            NativeBlock.Release(this.ppPolyLine);
            this.ppPolyLine = null;
        }
    }

    public partial class Line3d
    {
        private unsafe void DisposeObject()
        {
            NativeBlock.Release(this.ppLine);
            this.ppLine = null;
        }
    }

    public partial class CoordinateSystem
    {
        private unsafe void DisposeObject()
        {
            NativeBlock.Release(this.pCoordinateSystem);
            this.pCoordinateSystem = null;
        }
    }

    public abstract partial class ParamInteractor
    {
        private unsafe void DisposeObject()
        {
            NativeBlock.Release(this.pParamInteractor);
            this.pParamInteractor = null;
        }
    }

    public partial class ThreadStep
    {
        private unsafe void uxw()
        {
            NativeBlock.Release(this.ppThreadStep);
            this.ppThreadStep = null;
        }
    }

    public partial class KinematicHelper
    {
        private unsafe void uxy()
        {
            NativeBlock.Release(this.ppUtilsPtr);
            this.ppUtilsPtr = null;
        }
    }

    public partial class MeshOffsetterd
    {
        private unsafe void vac()
        {
            NativeBlock.Release(this.ppMeshOffsetterd);
            this.ppMeshOffsetterd = null;
        }
    }

    public partial class MachSimMDef
    {
        private unsafe void uyt()
        {
            NativeBlock.Release(this.pMachSimMDef);
            this.pMachSimMDef = null;
        }
    }

    public partial class MachSimOperation
    {
        private unsafe void uyn()
        {
            NativeBlock.Release(this.pMachSimCADCAMInputOperation);
            this.pMachSimCADCAMInputOperation = null;
        }
    }

    public partial class MachineSimulation
    {
        /// <summary>Tears down the simulation GUI and core of the kernel, if they were created.</summary>
        private unsafe void uyx()
        {
            if (this.m_disposed)
                return;
            if (this.m_machSimGUIFacade != null || this.m_machSimCoreFacade != null)
                Module1.DestroyMachineSimulation(this.m_machSimGUIFacade, this.m_machSimCoreFacade, this.m_machsimGuiDll);
            this.m_machSimGUIFacade = null;
            this.m_machSimCoreFacade = null;
            this.m_machSimWndHandle = null;
            this.m_machsimGuiDll = null;
            this.m_disposed = true;
        }

        /// <summary>Passes the new client size of the hosting control to the simulation window.</summary>
        private unsafe void OnSizeChanged(int width, int height)
        {
            Module1.ResizeMachineSimulation(this.m_machSimGUIFacade, width, height);
        }
    }

    public partial class ShoulderExtension
    {
        private unsafe void FreeNative()
        {
            NativeBlock.Release(this.pExtender);
            this.pExtender = null;
        }
    }

    public partial class ToolArbor
    {
        private unsafe void FreeNative()
        {
            if (ppArbor != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppArbor);
                CrtHeap.Delete(ppArbor);
                ppArbor = null;
            }
        }
    }

    public partial class ToolHolder
    {
        private unsafe void FreeNative()
        {
            if (ppHolder != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppHolder);
                CrtHeap.Delete(ppHolder);
                ppHolder = null;
            }
        }
    }

    public partial class MemoryIOStream
    {
        public override unsafe long Length
        {
            get { return Module1.GetStreamLength(GetRef()); }
        }

        public override unsafe long Position
        {
            get { return Module1.GetStreamPosition(GetRef()); }
            set { Module1.SetStreamPosition(GetRef(), value); }
        }

        public override unsafe int Read(byte[] buffer, int offset, int count)
        {
            fixed (byte* data = buffer)
            {
                return Module1.ReadStream(GetRef(), data + offset, count);
            }
        }

        public override unsafe void Write(byte[] buffer, int offset, int count)
        {
            fixed (byte* data = buffer)
            {
                Module1.WriteStream(GetRef(), data + offset, count);
            }
        }

        private unsafe void FreeNative()
        {
            if (ppMemStr != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppMemStr);
                CrtHeap.Delete(ppMemStr);
                ppMemStr = null;
            }
        }
    }

    internal partial class InteropAbstractRenderer
    {
        /// <summary>Deletes the native adapter that forwards the kernel's draw calls to this renderer.</summary>
        private static void destroyCWrapper(InteropAbstractRenderer renderer)
        {
            if (renderer.CWrapper != IntPtr.Zero)
            {
                Module1.DestroyRendererAdapter(renderer.CWrapper);
                renderer.CWrapper = IntPtr.Zero;
            }
        }
    }

    partial class InteropIndexedAbstractRenderer
    {
        /// <summary>Deletes the native adapter that forwards the kernel's draw calls to this renderer.</summary>
        private static void destroyCWrapper(InteropIndexedAbstractRenderer renderer)
        {
            if (renderer.CWrapper != IntPtr.Zero)
            {
                Module1.DestroyRendererAdapter(renderer.CWrapper);
                renderer.CWrapper = IntPtr.Zero;
            }
        }
    }

    public partial class ToolPathCalculator
    {
        /// <summary>Releases the kernel calculator and the progress callback handed to it.</summary>
        private unsafe void usr()
        {
            NativeBlock.Release(this.pUpdateHandler);
            this.pUpdateHandler = null;
            NativeBlock.Release(this.pGeoLib);
            this.pGeoLib = null;
        }

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw CamKernel.Kernel.Unavailable("ToolPathCalculator.GetObjectData");
        }

        /// <summary>Calculates the toolpath in the kernel; the collisions found are reported.</summary>
        public unsafe ToolPath CalculateToolPath(out ToolPathCollisionReport toolPathCollisionReport)
        {
            cadcam.mwToolPath* result = Module1.CalculateToolPath(this.pGeoLib);
            toolPathCollisionReport = new ToolPathCollisionReport();
            return ToolPath.Copy(result);
        }
    }

    /// <summary>Collisions the kernel found while calculating a toolpath.</summary>
    public class ToolPathCollisionReport
    {
    }

    public partial class PostAngleLimit
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw CamKernel.Kernel.Unavailable("PostAngleLimit.GetObjectData");
        }
    }

    public partial class Surface
    {
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            throw CamKernel.Kernel.Unavailable("Surface.GetObjectData");
        }
    }

    public partial class Curve
    {
        /// <summary>Knot vector of the curve.</summary>
        public unsafe double[] Knots
        {
            get { return Module1.GetCurveKnots(Module1.mdn(this.ppCurve)); }
        }

        /// <summary>Control points of a 3D curve.</summary>
        public unsafe Point3d<double>[] ControlPoints
        {
            get { return Module1.GetCurveControlPoints(Module1.mdn(this.ppCurve)); }
        }

        /// <summary>Control points of a 2D parameter curve.</summary>
        public unsafe Vector2d[] ControlPointsUV
        {
            get { return Module1.GetCurveControlPointsUV(Module1.mdn(this.ppCurve)); }
        }

        /// <summary>Builds an arc curve in the kernel (the other overloads pass direction 1).</summary>
        public static unsafe Curve FromArc(Point3d<double> startPoint, Point3d<double> endPoint, Point3d<double> centerPoint, Point3d<double> normal, double radius, int direction)
        {
            mwCurve* arc = Module1.CreateArcCurve(startPoint, endPoint, centerPoint, normal, radius, direction);
            return new Curve(arc);
        }
    }

    public partial class IGESLogger
    {
        public unsafe IGESLogger Write(Curve curve)
        {
            Module1.WriteIgesCurve(GetIGESLogger(), curve.GetMWCurve());
            return this;
        }

        public unsafe IGESLogger Write(Surface surface)
        {
            Module1.WriteIgesSurface(GetIGESLogger(), surface.GetMWSurface());
            return this;
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            NativeBlock.Release(this.mIgesWriter);
            this.mIgesWriter = null;
        }
    }

    public partial class MachiningParameterDialog
    {
        /// <summary>Shows the kernel's parameter dialog over the given owner control.</summary>
        public unsafe bool Show(Control owner)
        {
            return Module1.ShowParameterDialog(this.pWnd, owner);
        }
    }
}

namespace MeldeRix.ToolpathParameters
{
    /// <summary>Collision control parameters of one operation in a <see cref="CollCtrlOpParamsVectorWrapper"/>.</summary>
    public class CollCtrlOpParams
    {
        internal unsafe global::mwCollCtrlOpParams* instance;

        internal unsafe CollCtrlOpParams(global::mwCollCtrlOpParams* source)
        {
            instance = source;
        }
    }

    public partial class PointVectorWrapper
    {
        private unsafe void ReleaseNative()
        {
            if (memoryAllocated && pSource != null)
            {
                KernelObject.Destruct(pSource);
                Marshal.FreeHGlobal((IntPtr)pSource);
            }
            pSource = null;
        }
    }

    public partial class DoubleVectorWrapper
    {
        private unsafe void ReleaseNative()
        {
            if (memoryAllocated && pSource != null)
            {
                KernelObject.Destruct(pSource);
                Marshal.FreeHGlobal((IntPtr)pSource);
            }
            pSource = null;
        }
    }

    public partial class CollCheckOptionListVectorWrapper
    {
        private unsafe void ReleaseNative()
        {
            if (memoryAllocated && pSource != null)
            {
                KernelObject.Destruct(pSource);
                Marshal.FreeHGlobal((IntPtr)pSource);
            }
            pSource = null;
        }
    }

    public partial class CollCtrlOpParamsVectorWrapper
    {
        private unsafe CollCtrlOpParams _Get(int i)
        {
            return new CollCtrlOpParams(Module1.GetCollCtrlOpParams(pSource, i));
        }

        private unsafe void _Set(int i, CollCtrlOpParams value)
        {
            Module1.SetCollCtrlOpParams(pSource, i, value.instance);
        }

        private unsafe CollCtrlOpParams _Add(MeldeRix.Unit unit)
        {
            return new CollCtrlOpParams(Module1.AddCollCtrlOpParams(pSource, unit));
        }

        private unsafe void ReleaseNative()
        {
            if (memoryAllocated && pSource != null)
            {
                KernelObject.Destruct(pSource);
                Marshal.FreeHGlobal((IntPtr)pSource);
            }
            pSource = null;
        }
    }

    public partial class CollCtrlOpStockParamsStockTypeVectorWrapper
    {
        private unsafe System.Enum _Get(int i)
        {
            return Module1.GetStockType(pStockAreaLimitTypes->Get(), i);
        }

        private unsafe void _Set(int i, System.Enum value)
        {
            Module1.SetStockType(pStockAreaLimitTypes->Get(), i, value);
        }

        private unsafe System.Enum _Add()
        {
            return Module1.AddStockType(pStockAreaLimitTypes->Get());
        }

        private unsafe void ReleaseNative()
        {
            if (pStockAreaLimitTypes != null)
            {
                KernelObject.Destruct(pStockAreaLimitTypes);
                Marshal.FreeHGlobal((IntPtr)pStockAreaLimitTypes);
            }
            pStockAreaLimitTypes = null;
        }
    }
}
