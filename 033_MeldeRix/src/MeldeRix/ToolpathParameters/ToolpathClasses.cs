/*
 * Gives managed access to native vectors, a parameter mediator and many native toolpath parameter
 * blocks. The vector wrappers either borrow a caller's native vector through their internal
 * constructor or allocate and construct an empty one through their public constructor. A bool
 * records which of the two happened. Count reads the native size, and Dispose routes both the
 * disposing and finalizing paths to ReleaseNative. The stock-type wrapper instead keeps a native
 * handle around its vector. The parameter classes each store the caller's native pointer
 * unchanged, without allocating, copying or releasing anything.
 */
using System;
using System.Runtime.InteropServices;
using mw;
using Native;
using geo;
using mwcfg;
using Standard;
using System.Windows.Forms;
using MeldeRix.ToolpathParameters;

namespace MeldeRix.ToolpathParameters
{
	unsafe public partial class PointVectorWrapper : IDisposable
	{
		/// <summary>
		/// Native vector this wrapper reads through; Count dereferences it, so it must be non-null.
		/// </summary>
		NativePointVector* pSource;
		/// <summary>
		/// False when the vector came from the caller, true when the public constructor allocated
		/// and constructed it here.
		/// </summary>
		bool   memoryAllocated = false;

		/// <summary>
		/// Borrows the caller's vector without copying it, so the native vector must outlive this
		/// wrapper.
		/// </summary>
		internal PointVectorWrapper(NativePointVector* pSource)
		{
			this.pSource = pSource;
			memoryAllocated = false;
		}

		unsafe public PointVectorWrapper()
		{
			// Allocates raw memory and runs the native constructor in place, producing an empty
			// vector.
			NativePointVector* vector = (NativePointVector*)Marshal.AllocHGlobal(sizeof(NativePointVector));
			try
			{
				vector->Construct();
			}
			catch
			{
				// The constructor threw, so the block holds no object and is freed without a
				// destructor call before rethrowing.
				Marshal.FreeHGlobal((IntPtr)vector);
				throw;
			}
			this.pSource = vector;
			// Set only after construction succeeded, so the flag never claims an unconstructed
			// vector.
			memoryAllocated = true;
		}

		private void DestroyNative()
		{
			this.ReleaseNative();
		}

		public unsafe int Count
		{
			get
			{
				// Returns the native element count directly, with no managed caching, so it
				// reflects changes made on the native side.
				return pSource->Size();
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches end in ReleaseNative; the disposing path just goes through
			// DestroyNative first.
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			// SuppressFinalize after an explicit Dispose keeps the finalizer path from releasing
			// the vector a second time.
			GC.SuppressFinalize(this);
		}
	}

	unsafe public partial class DoubleVectorWrapper : IDisposable
	{
		/// <summary>
		/// Borrowed or owned native double vector, depending on which constructor ran.
		/// </summary>
		NativeDoubleVector* pSource;
		bool   memoryAllocated = false;

		internal DoubleVectorWrapper(NativeDoubleVector* pSource)
		{
			this.pSource = pSource;
			// Borrowing constructor; the wrapper points straight at the caller's vector.
			memoryAllocated = false;
		}

		unsafe public DoubleVectorWrapper()
		{
			// Same allocate-then-construct sequence as the other vector wrappers, freeing the raw
			// block if the native constructor throws.
			NativeDoubleVector* vector = (NativeDoubleVector*)Marshal.AllocHGlobal(sizeof(NativeDoubleVector));
			try
			{
				vector->Construct();
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)vector);
				throw;
			}
			this.pSource = vector;
			memoryAllocated = true;
		}

		private void DestroyNative()
		{
			this.ReleaseNative();
		}

		public unsafe int Count
		{
			get
			{
				// Reads the size from the native vector on every access.
				return pSource->Size();
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Disposing and finalizing differ only in whether DestroyNative is the entry point;
			// both reach ReleaseNative.
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	unsafe public partial class CollCtrlOpParamsVectorWrapper : IDisposable
	{
		/// <summary>
		/// Native vector of collision-control operation parameters, borrowed or allocated here.
		/// </summary>
		NativeCollCtrlOpParamsVector* pSource;
		bool    memoryAllocated = false;

		internal CollCtrlOpParamsVectorWrapper(NativeCollCtrlOpParamsVector* pSource)
		{
			this.pSource = pSource;
			memoryAllocated = false;
		}

		unsafe public CollCtrlOpParamsVectorWrapper()
		{
			// Allocation and in-place construction; on failure the raw block is freed and the
			// exception rethrown.
			NativeCollCtrlOpParamsVector* vector = (NativeCollCtrlOpParamsVector*)Marshal.AllocHGlobal(sizeof(NativeCollCtrlOpParamsVector));
			try
			{
				vector->Construct();
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)vector);
				throw;
			}
			this.pSource = vector;
			memoryAllocated = true;
		}

		private void DestroyNative()
		{
			this.ReleaseNative();
		}

		public unsafe int Count
		{
			get
			{
				return pSource->Size();
			}
		}

		/// <summary>
		/// Reads and writes go through _Get and _Set with the index unchanged, so any range
		/// checking happens there.
		/// </summary>
		public CollCtrlOpParams this[int i]
		{
			get
			{
				return _Get(i);
			}
			set
			{
				_Set(i, value);
			}
		}

		/// <summary>
		/// Forwards the unit to _Add and returns the element it produces.
		/// </summary>
		public CollCtrlOpParams AddNewItem(MeldeRix.Unit unit)
		{
			return _Add(unit);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	unsafe public partial class CollCheckOptionListVectorWrapper : IDisposable
	{
		/// <summary>
		/// Native vector of collision-check option lists, borrowed or allocated here.
		/// </summary>
		NativeCollCheckOptionListVector* pSource;
		bool   memoryAllocated = false;

		internal CollCheckOptionListVectorWrapper(NativeCollCheckOptionListVector* pSource)
		{
			this.pSource = pSource;
			memoryAllocated = false;
		}

		unsafe public CollCheckOptionListVectorWrapper()
		{
			// Allocates and constructs an empty vector; the wrapper owns the result, so
			// memoryAllocated becomes true below.
			NativeCollCheckOptionListVector* vector = (NativeCollCheckOptionListVector*)Marshal.AllocHGlobal(sizeof(NativeCollCheckOptionListVector));
			try
			{
				vector->Construct();
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)vector);
				throw;
			}
			this.pSource = vector;
			memoryAllocated = true;
		}

		private void DestroyNative()
		{
			this.ReleaseNative();
		}

		public unsafe int Count
		{
			get
			{
				// Count of native elements, read fresh each time.
				return pSource->Size();
			}
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	unsafe public partial class CollCtrlOpStockParamsStockTypeVectorWrapper : IDisposable
	{
		/// <summary>
		/// Handle around a native stock-type vector, unlike the other wrappers, which keep the
		/// vector pointer itself.
		/// </summary>
		NativeStockTypeHandle* pStockAreaLimitTypes = null;
		bool   memoryAllocated = false;

		/// <summary>
		/// Copy-constructs the caller's vector into new memory and wraps the copy, so later native
		/// changes to pSource do not show through this wrapper.
		/// </summary>
		internal CollCtrlOpStockParamsStockTypeVectorWrapper(NativeStockTypeVector* pSource)
		{
			memoryAllocated = false;
			NativeStockTypeHandle* handle = (NativeStockTypeHandle*)Marshal.AllocHGlobal(sizeof(NativeStockTypeHandle));
			try
			{
				NativeStockTypeVector* copy = (NativeStockTypeVector*)Marshal.AllocHGlobal(sizeof(NativeStockTypeVector));
				try
				{
					copy->Construct(pSource);
				}
				catch
				{
					// Copy construction failed: frees the raw copy block, then the outer catch
					// frees the handle block as the exception passes through.
					Marshal.FreeHGlobal((IntPtr)copy);
					throw;
				}
				handle->Construct(copy);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pStockAreaLimitTypes = handle;
		}

		/// <summary>
		/// Builds the handle directly from pSource with no intermediate copy, unlike the
		/// one-argument constructor.
		/// </summary>
		unsafe internal CollCtrlOpStockParamsStockTypeVectorWrapper(NativeStockTypeVector* pSource, bool adopt)
		{
			memoryAllocated = false;
			NativeStockTypeHandle* handle = (NativeStockTypeHandle*)Marshal.AllocHGlobal(sizeof(NativeStockTypeHandle));
			try
			{
				handle->Construct(pSource);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pStockAreaLimitTypes = handle;
		}

		/// <summary>
		/// Default-constructs the handle itself, and memoryAllocated is set true only on this path.
		/// </summary>
		unsafe public CollCtrlOpStockParamsStockTypeVectorWrapper()
		{
			NativeStockTypeHandle* handle = (NativeStockTypeHandle*)Marshal.AllocHGlobal(sizeof(NativeStockTypeHandle));
			try
			{
				handle->Construct();
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			this.pStockAreaLimitTypes = handle;
			memoryAllocated = true;
		}

		private void DestroyNative()
		{
			this.ReleaseNative();
		}

		public unsafe int Count
		{
			get
			{
				// Goes through the handle's Get to reach the vector before asking its size.
				return pStockAreaLimitTypes->Get()->Size();
			}
		}

		/// <summary>
		/// Elements surface as System.Enum values; _Get and _Set do the conversion.
		/// </summary>
		public System.Enum this[int i]
		{
			get
			{
				return _Get(i);
			}
			set
			{
				_Set(i, value);
			}
		}

		/// <summary>
		/// Returns the element produced by _Add.
		/// </summary>
		public System.Enum AddNewItem(MeldeRix.Unit unit)
		{
			return _Add();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				this.ReleaseNative();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// Like the other parameter classes below, holds a native pointer taken as-is from the caller.
	/// </summary>
	unsafe public class CollCtrlOpBaseParams
	{
		/// <summary>
		/// Not copied and not freed by this class, so it is valid only while the native object it
		/// points to exists.
		/// </summary>
		internal mwCollCtrlOpBaseParams* instance;

		unsafe internal CollCtrlOpBaseParams(mwCollCtrlOpBaseParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class CCWith2DegOptionsList
	{
		internal mwCCWith2DegOptionsList* instance;

		unsafe internal CCWith2DegOptionsList(mwCCWith2DegOptionsList* source)
		{
			this.instance = source;
		}
	}

	unsafe public class SmoothingCollParams
	{
		internal mwSmoothingCollParams* instance;

		unsafe internal SmoothingCollParams(mwSmoothingCollParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class PercentOrValueParameter
	{
		internal mwPercentOrValueParameter* instance;

		unsafe internal PercentOrValueParameter(mwPercentOrValueParameter* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's collision-control pointer unchanged; nothing here owns or releases it.
	/// </summary>
	unsafe public class CollCtrlParams
	{
		internal mwCollCtrlParams* instance;

		unsafe internal CollCtrlParams(mwCollCtrlParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class LeadParams
	{
		internal mwLeadParams* instance;

		unsafe internal LeadParams(mwLeadParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class LeadController
	{
		internal mwLeadController* instance;

		unsafe internal LeadController(mwLeadController* source)
		{
			this.instance = source;
		}
	}

	unsafe public class FirstEntry
	{
		internal mwFirstEntry* instance;

		unsafe internal FirstEntry(mwFirstEntry* source)
		{
			this.instance = source;
		}
	}

	unsafe public class LastExit
	{
		internal mwLastExit* instance;

		unsafe internal LastExit(mwLastExit* source)
		{
			this.instance = source;
		}
	}

	unsafe public class LeadInOutController
	{
		internal mwLeadInOutController* instance;

		unsafe internal LeadInOutController(mwLeadInOutController* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MoveHandling
	{
		internal mwMoveHandling* instance;

		unsafe internal MoveHandling(mwMoveHandling* source)
		{
			this.instance = source;
		}
	}

	unsafe public class InterlinkHandeler
	{
		internal mwInterlinkHandeler* instance;

		unsafe internal InterlinkHandeler(mwInterlinkHandeler* source)
		{
			this.instance = source;
		}
	}

	unsafe public class HighSpeedLinksParams
	{
		internal mwHighSpeedLinksParams* instance;

		unsafe internal HighSpeedLinksParams(mwHighSpeedLinksParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class TurningLinksParams
	{
		internal mwTurningLinksParams* instance;

		unsafe internal TurningLinksParams(mwTurningLinksParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's link parameter pointer unchanged.
	/// </summary>
	unsafe public class LinkParams
	{
		internal mwLinkParams* instance;

		unsafe internal LinkParams(mwLinkParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MultiCutsRoughParams
	{
		internal mwMultiCutsRoughParams* instance;

		unsafe internal MultiCutsRoughParams(mwMultiCutsRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class PlungeRoughParams
	{
		internal mwPlungeRoughParams* instance;

		unsafe internal PlungeRoughParams(mwPlungeRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MorphPocketRoughParams
	{
		internal mwMorphPocketRoughParams* instance;

		unsafe internal MorphPocketRoughParams(mwMorphPocketRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class DepthCutsRoughParams
	{
		internal mwDepthCutsRoughParams* instance;

		unsafe internal DepthCutsRoughParams(mwDepthCutsRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class BlendRoughParams
	{
		internal mwBlendRoughParams* instance;

		unsafe internal BlendRoughParams(mwBlendRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class AreaRoughParams
	{
		internal mwAreaRoughParams* instance;

		unsafe internal AreaRoughParams(mwAreaRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class TPRotationRoughParams
	{
		internal mwTPRotationRoughParams* instance;

		unsafe internal TPRotationRoughParams(mwTPRotationRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class SortTpRoughParams
	{
		internal mwSortTpRoughParams* instance;

		unsafe internal SortTpRoughParams(mwSortTpRoughParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MirrorTpRoughParams
	{
		internal mwMirrorTpRoughParams* instance;

		unsafe internal MirrorTpRoughParams(mwMirrorTpRoughParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's roughing parameter pointer unchanged; setting values through instance
	/// changes the native object directly.
	/// </summary>
	unsafe public class RoughingParams
	{
		internal mwRoughingParams* instance;

		unsafe internal RoughingParams(mwRoughingParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ShallowAndSteepAreaParams
	{
		internal mwShallowAndSteepAreaParams* instance;

		unsafe internal ShallowAndSteepAreaParams(mwShallowAndSteepAreaParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class Containment2dParams
	{
		internal mw2dContainmentParams* instance;

		unsafe internal Containment2dParams(mw2dContainmentParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ProjectionPatternTriMeshBasedParams
	{
		internal mwProjectionPatternTriMeshBasedParams* instance;

		unsafe internal ProjectionPatternTriMeshBasedParams(mwProjectionPatternTriMeshBasedParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class SharedMiscParams
	{
		internal mwSharedMiscParams* instance;

		unsafe internal SharedMiscParams(mwSharedMiscParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MachiningAreaHeightsParams
	{
		internal mwMachiningAreaHeightsParams* instance;

		unsafe internal MachiningAreaHeightsParams(mwMachiningAreaHeightsParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MachiningAreaRestFinishingParams
	{
		internal mwMachiningAreaRestFinishingParams* instance;

		unsafe internal MachiningAreaRestFinishingParams(mwMachiningAreaRestFinishingParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Unlike the plain parameter wrappers, allocates its own native handle instead of storing the
	/// source pointer.
	/// </summary>
	unsafe public class IParamsMediator
	{
		NativeParamsMediatorHandle* pIParamsMediator = null;

		public mwIParamsMediator* GetMWObject()
		{
			// Unwraps the handle to the mediator object it holds; requires the constructor to have
			// completed.
			return pIParamsMediator->Get();
		}

		public NativeParamsMediatorHandle* GetMWObjectPtr()
		{
			// Returns the handle block allocated by the constructor, not the source handle passed
			// in.
			return pIParamsMediator;
		}

		unsafe internal IParamsMediator(NativeParamsMediatorHandle* source)
		{
			// Builds a new handle from the given handle; if that throws, the block is freed and
			// the exception rethrown.
			NativeParamsMediatorHandle* handle = (NativeParamsMediatorHandle*)Marshal.AllocHGlobal(sizeof(NativeParamsMediatorHandle));
			try
			{
				handle->Construct(source);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pIParamsMediator = handle;
		}
	}

	/// <summary>
	/// Stores the caller's machining-area roughing pointer unchanged.
	/// </summary>
	unsafe public class MachiningAreaRoughingParams
	{
		internal mwMachiningAreaRoughingParams* instance;

		unsafe internal MachiningAreaRoughingParams(mwMachiningAreaRoughingParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MachiningAreaUndercutsParams
	{
		internal mwMachiningAreaUndercutsParams* instance;

		unsafe internal MachiningAreaUndercutsParams(mwMachiningAreaUndercutsParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ProjectCurvesParams
	{
		internal mwProjectCurvesParams* instance;

		unsafe internal ProjectCurvesParams(mwProjectCurvesParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class TrochoidalPatternParams
	{
		internal mwTrochoidalPatternParams* instance;

		unsafe internal TrochoidalPatternParams(mwTrochoidalPatternParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class TriangleMeshBasedTpCalcParams
	{
		internal mwTriangleMeshBasedTpCalcParams* instance;

		unsafe internal TriangleMeshBasedTpCalcParams(mwTriangleMeshBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class DrillingBasedTpCalcParams
	{
		internal mwDrillingBasedTpCalcParams* instance;

		unsafe internal DrillingBasedTpCalcParams(mwDrillingBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MachiningAreaOverhangParams
	{
		internal mwMachiningAreaOverhangParams* instance;

		unsafe internal MachiningAreaOverhangParams(mwMachiningAreaOverhangParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class CutterRadiusCompParams
	{
		internal mwCutterRadiusCompParams* instance;

		unsafe internal CutterRadiusCompParams(mwCutterRadiusCompParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's wireframe parameter pointer without copying it.
	/// </summary>
	unsafe public class WireframeBasedTpCalcParams
	{
		internal mwWireframeBasedTpCalcParams* instance;

		unsafe internal WireframeBasedTpCalcParams(mwWireframeBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ExtensionParams
	{
		internal mwExtensionParams* instance;

		unsafe internal ExtensionParams(mwExtensionParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class SwarfMillingBasedTpCalcParams
	{
		internal mwSwarfMillingBasedTpCalcParams* instance;

		unsafe internal SwarfMillingBasedTpCalcParams(mwSwarfMillingBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class PortMachiningBasedTpCalcParams
	{
		internal mwPortMachiningBasedTpCalcParams* instance;

		unsafe internal PortMachiningBasedTpCalcParams(mwPortMachiningBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class MultiaxisRoughingBasedTpCalcParams
	{
		internal mwMultiaxisRoughingBasedTpCalcParams* instance;

		unsafe internal MultiaxisRoughingBasedTpCalcParams(mwMultiaxisRoughingBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class Link2ToolpathsParams
	{
		internal mwLink2ToolpathsParams* instance;

		unsafe internal Link2ToolpathsParams(mwLink2ToolpathsParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ExistingToolpathBasedTpCalcParams
	{
		internal mwExistingToolpathBasedTpCalcParams* instance;

		unsafe internal ExistingToolpathBasedTpCalcParams(mwExistingToolpathBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class SawMachiningBasedTpCalcParams
	{
		internal mwSawMachiningBasedTpCalcParams* instance;

		unsafe internal SawMachiningBasedTpCalcParams(mwSawMachiningBasedTpCalcParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's impeller cut pointer unchanged; the impeller classes below follow the
	/// same pattern.
	/// </summary>
	unsafe public class ImpellerCutParams
	{
		internal mwImpellerCutParams* instance;

		unsafe internal ImpellerCutParams(mwImpellerCutParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerMachLayerDefParams
	{
		internal mwImpellerMachLayerDefParams* instance;

		unsafe internal ImpellerMachLayerDefParams(mwImpellerMachLayerDefParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerOffsetAndClearanceParams
	{
		internal mwImpellerOffsetAndClearanceParams* instance;

		unsafe internal ImpellerOffsetAndClearanceParams(mwImpellerOffsetAndClearanceParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerSmoothParams
	{
		internal mwImpellerSmoothParams* instance;

		unsafe internal ImpellerSmoothParams(mwImpellerSmoothParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerSplittersImpellerParams
	{
		internal mwImpellerSplittersImpellerParams* instance;

		unsafe internal ImpellerSplittersImpellerParams(mwImpellerSplittersImpellerParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerTiltParams
	{
		internal mwImpellerTiltParams* instance;

		unsafe internal ImpellerTiltParams(mwImpellerTiltParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerTrimAndExtendParams
	{
		internal mwImpellerTrimAndExtendParams* instance;

		unsafe internal ImpellerTrimAndExtendParams(mwImpellerTrimAndExtendParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerPatternParams
	{
		internal mwImpellerPatternParams* instance;

		unsafe internal ImpellerPatternParams(mwImpellerPatternParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerBlendFinishParams
	{
		internal mwImpellerBlendFinishParams* instance;

		unsafe internal ImpellerBlendFinishParams(mwImpellerBlendFinishParams* source)
		{
			this.instance = source;
		}
	}

	unsafe public class ImpellerRotationParams
	{
		internal mwImpellerRotationParams* instance;

		unsafe internal ImpellerRotationParams(mwImpellerRotationParams* source)
		{
			this.instance = source;
		}
	}

	/// <summary>
	/// Stores the caller's adaptive impeller pointer; this class neither copies nor frees it.
	/// </summary>
	unsafe public class ImpellerAdaptiveParams
	{
		internal mwImpellerAdaptiveParams* instance;

		unsafe internal ImpellerAdaptiveParams(mwImpellerAdaptiveParams* source)
		{
			this.instance = source;
		}
	}
}
