/*
 * Connects native records to the program's managed parameter interactor. Many methods share one
 * teardown shape: they run a cleanup routine specific to a record type, free the record's own
 * memory only when bit 0 of flags is set, and return the same pointer. A second group allocates
 * GCHandle values, stores them in native slots, gives them targets, reads them back and frees
 * them, so that native structures can reach a managed PostedMove or ParamInteractor. The largest
 * group takes an InternalParamInteractor, resolves its ParamInteractor through the handle slot at
 * byte offset 4, and forwards one edit or event call. A handle slot has to be allocated before it
 * is set or read, and freed last.
 */
using Microsoft.VisualC;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Security;
using System.Windows.Forms;

internal partial class Module1
{
	/// <summary>
	/// Runs rmk on the buffer and then frees the block itself only when bit 0 of flags is set. With
	/// flags 1 or 3 the block is deleted, because 3 &amp; 1 is 1. With flags 0 or 2 only rmk runs
	/// and the memory stays allocated. The Destroy methods below use this same shape with other
	/// cleanup routines.
	/// </summary>
	internal unsafe static void* DestroyPostBuffer(Native.NativeBufferHandle* buffer, uint flags)
	{
		rmk(buffer);
		if ((flags & 1U) != 0U)
		{
			// Deletion comes after rmk so the cleanup never works on freed memory.
			delete((void*)buffer);
		}
		// The same address comes back even after delete. In that case it is only a number and must
		// not be read through.
		return buffer;
	}

	/// <summary>
	/// Works only on the part of the context that starts at byte offset 104 and leaves the bytes
	/// before it alone. roe and then rof are applied to that same address, each through a different
	/// pointer type. The context's memory is never freed here.
	/// </summary>
	internal unsafe static void DestroyApiContextPart(ApiBase* context)
	{
		ApiBase* ptr = (ApiBase*)((byte*)context + 104);
		roe(ptr);
		rof((Standard.OptionSet*)ptr);
	}

	/// <summary>
	/// Copies the pair in two 12-byte halves. ril copies the half at offset 0 and then the half at
	/// offset 12 of source into target, with both halves viewed as BoundingDataBd. Returning target
	/// lets the call be used as an expression, like an assignment operator.
	/// </summary>
	internal unsafe static cadcam.PointPair* AssignPointPair(cadcam.PointPair* target, cadcam.PointPair* source)
	{
		ril((cadcam.BoundingDataBd*)target, (cadcam.BoundingDataBd*)source);
		ril((cadcam.BoundingDataBd*)((byte*)target + 12), (cadcam.BoundingDataBd*)((byte*)source + 12));
		return target;
	}

	/// <summary>
	/// Acts only on the SegmentData embedded at byte offset 8 of the holder. The first 8 bytes are
	/// not touched and no memory is released.
	/// </summary>
	internal unsafe static void ReleaseSegmentHolder(cadcam.SegmentHolder* holder)
	{
		mgc((cadcam.SegmentData*)((byte*)holder + 8));
	}

	/// <summary>
	/// Same teardown shape as DestroyPostBuffer, with rpk as the cleanup routine.
	/// </summary>
	internal unsafe static void* DestroyCutterRecord(Native.CutterRecord* record, uint flags)
	{
		rpk(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Like DestroyApiContextPart but at byte offset 96. rpb and then rqe act on the embedded part,
	/// and the record itself stays allocated.
	/// </summary>
	internal unsafe static void DestroyArcRecordPart(Standard.ArcRecord* record)
	{
		Standard.ArcRecord* ptr = (Standard.ArcRecord*)((byte*)record + 96);
		rpb(ptr);
		rqe((Standard.ArcNode*)ptr);
	}

	/// <summary>
	/// Same teardown shape, with rpo run before the optional delete.
	/// </summary>
	internal unsafe static void* DestroyFeedRecord(Native.FeedRecord* record, uint flags)
	{
		rpo(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Copies source into target by viewing both as VectorCore and calling rpr, then returns target
	/// for chaining.
	/// </summary>
	[SpecialName]
	internal unsafe static Standard.VectorBase* AssignVectorBase(Standard.VectorBase* target, Standard.VectorBase* source)
	{
		rpr((Standard.VectorCore*)target, (Standard.VectorCore*)source);
		return target;
	}

	/// <summary>
	/// Matrix counterpart of AssignVectorBase: rps does the copy through the MatrixCore view, and
	/// target is returned.
	/// </summary>
	[SpecialName]
	internal unsafe static Standard.MatrixBase* AssignMatrixBase(Standard.MatrixBase* target, Standard.MatrixBase* source)
	{
		rps((Standard.MatrixCore*)target, (Standard.MatrixCore*)source);
		return target;
	}

	/// <summary>
	/// Reinterprets the dummy stream at the same address as an mwBinOutputStream and passes it to
	/// rhp. Nothing is freed here.
	/// </summary>
	internal unsafe static void CloseBinOutputStream(Native.mwBinOutputStreamDummy* stream)
	{
		rhp((Native.mwBinOutputStream*)stream);
	}

	/// <summary>
	/// Only counts bytes: the 64-bit total at byte offset 8 grows by *dataLen, and the bytes at
	/// data are not read. Adding 100 and then 28 leaves 128. The addition is unchecked, so a total
	/// beyond ulong.MaxValue wraps to a small value instead of throwing.
	/// </summary>
	internal unsafe static void AddBinOutputLength(Native.mwBinOutputStreamDummy* stream, void* data, ulong* dataLen)
	{
		*(long*)((byte*)stream + 8) = (long)(*(ulong*)((byte*)stream + 8) + *(ulong*)dataLen);
	}

	/// <summary>
	/// Reads back the running total that AddBinOutputLength keeps at offset 8. The stored long is
	/// reinterpreted as ulong, so the bit pattern is kept unchanged.
	/// </summary>
	internal unsafe static ulong GetBinOutputLength(Native.mwBinOutputStreamDummy* stream)
	{
		return (ulong)(*(long*)((byte*)stream + 8));
	}

	/// <summary>
	/// Lays out the marker as six 32-bit fields at offsets 0, 4, 8, 12, 16 and 20, in parameter
	/// order, followed by a one-byte flag at offset 24. The GetCrc getters read these same offsets,
	/// so both sides must change together. Each uint is stored through an int cast that keeps the
	/// bits. For example, a passNumber of 4294967295 is written as -1 and comes back as 4294967295.
	/// </summary>
	internal unsafe static mwCrcMarker* InitCrcMarker(mwCrcMarker* marker, uint passNumber, uint sliceNumber, uint sectionNumber, uint sectionFitNumber, uint moveNumber, uint referenceMoveIndex, [MarshalAs(UnmanagedType.U1)] bool isHelixFit)
	{
		*(int*)marker = (int)passNumber;
		*(int*)((byte*)marker + 4) = (int)sliceNumber;
		*(int*)((byte*)marker + 8) = (int)sectionNumber;
		*(int*)((byte*)marker + 12) = (int)sectionFitNumber;
		*(int*)((byte*)marker + 16) = (int)moveNumber;
		*(int*)((byte*)marker + 20) = (int)referenceMoveIndex;
		*(bool*)((byte*)marker + 24) = isHelixFit;
		return marker;
	}

	/// <summary>
	/// This getter and the five after it each read one int at the offset InitCrcMarker used for the
	/// matching parameter, then cast it back to uint.
	/// </summary>
	internal unsafe static uint GetCrcPassNumber(mwCrcMarker* marker)
	{
		return (uint)(*(int*)marker);
	}

	internal unsafe static uint GetCrcSliceNumber(mwCrcMarker* marker)
	{
		return (uint)(*(int*)((byte*)marker + 4));
	}

	internal unsafe static uint GetCrcSectionNumber(mwCrcMarker* marker)
	{
		return (uint)(*(int*)((byte*)marker + 8));
	}

	internal unsafe static uint GetCrcSectionFitNumber(mwCrcMarker* marker)
	{
		return (uint)(*(int*)((byte*)marker + 12));
	}

	internal unsafe static uint GetCrcMoveNumber(mwCrcMarker* marker)
	{
		return (uint)(*(int*)((byte*)marker + 16));
	}

	internal unsafe static uint GetCrcReferenceMoveIndex(mwCrcMarker* marker)
	{
		return (uint)(*(int*)((byte*)marker + 20));
	}

	/// <summary>
	/// The result crosses to native code as a single byte, matching the one-byte flag inside the
	/// marker.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCrcHelixFit(mwCrcMarker* marker)
	{
		// Any nonzero byte counts as true, so a stored value such as 2 also reads as a helix fit.
		return *(byte*)((byte*)marker + 24) != 0;
	}

	/// <summary>
	/// Same teardown shape, with rrj as the cleanup routine.
	/// </summary>
	internal unsafe static void* DestroyScratchBuffer(Standard.ScratchBuffer* buffer, uint flags)
	{
		rrj(buffer);
		if ((flags & 1U) != 0U)
		{
			delete((void*)buffer);
		}
		return buffer;
	}

	/// <summary>
	/// Same teardown shape, with rrt run before the optional delete.
	/// </summary>
	internal unsafe static void* DestroyOutlineRecord(Native.OutlineRecord* record, uint flags)
	{
		rrt(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Writes outFile's address into the first 4 bytes of the writer. This is the only field this
	/// method sets.
	/// </summary>
	internal unsafe static mwMPlusWriter* InitMPlusWriter(mwMPlusWriter* writer, Native.mwOFStream* outFile)
	{
		*(int*)writer = (int)outFile;
		return writer;
	}

	/// <summary>
	/// Does nothing unless qip holds for the move that rsx yields at it. When it holds and qgs(it,
	/// end) returns true, the loop advances it with qgq for as long as qip keeps holding. It
	/// re-checks qgs after every step and leaves as soon as that check is false.
	/// </summary>
	internal unsafe static void SkipPostedMovesUa(mwMPlusWriter* writer, Native.Native3AxBuffer.const_iterator* it, Native.Native3AxBuffer.const_iterator* end)
	{
		if (qip((post.mwPostedMove*)rsx(it)))
		{
			if (qgs(it, end))
			{
				while (qip((post.mwPostedMove*)rsx(it)))
				{
					qgq(it);
					if (!qgs(it, end))
					{
						break;
					}
				}
			}
			// rth runs once whenever the first qip test passed. This includes the case where qgs
			// was false from the start and no step was taken.
			rth(it);
		}
	}

	/// <summary>
	/// Same control flow as SkipPostedMovesUa over 4-axis iterators. rsy, qgv, qgt and rtj take the
	/// roles of rsx, qgs, qgq and rth, and qip is shared.
	/// </summary>
	internal unsafe static void SkipPostedMovesUb(mwMPlusWriter* writer, Native.Native4AxBuffer.const_iterator* it, Native.Native4AxBuffer.const_iterator* end)
	{
		if (qip((post.mwPostedMove*)rsy(it)))
		{
			if (qgv(it, end))
			{
				while (qip((post.mwPostedMove*)rsy(it)))
				{
					qgt(it);
					if (!qgv(it, end))
					{
						break;
					}
				}
			}
			rtj(it);
		}
	}

	/// <summary>
	/// Same control flow over 5-axis iterators, with rsz, qgy, qgw and rtl.
	/// </summary>
	internal unsafe static void SkipPostedMovesQp(mwMPlusWriter* writer, Native.Native5AxBuffer.const_iterator* it, Native.Native5AxBuffer.const_iterator* end)
	{
		if (qip((post.mwPostedMove*)rsz(it)))
		{
			if (qgy(it, end))
			{
				while (qip((post.mwPostedMove*)rsz(it)))
				{
					qgw(it);
					if (!qgy(it, end))
					{
						break;
					}
				}
			}
			rtl(it);
		}
	}

	/// <summary>
	/// Same control flow over 6-axis iterators, with rta, qhb, qgz and rtn.
	/// </summary>
	internal unsafe static void SkipPostedMovesQr(mwMPlusWriter* writer, Native.Native6AxBuffer.const_iterator* it, Native.Native6AxBuffer.const_iterator* end)
	{
		if (qip((post.mwPostedMove*)rta(it)))
		{
			if (qhb(it, end))
			{
				while (qip((post.mwPostedMove*)rta(it)))
				{
					qgz(it);
					if (!qhb(it, end))
					{
						break;
					}
				}
			}
			rtn(it);
		}
	}

	/// <summary>
	/// Same teardown shape, with rtz as the cleanup routine.
	/// </summary>
	internal unsafe static void* DestroyMoveGenericMarker(cadcam.mwMoveGenericMarker* marker, uint flags)
	{
		rtz(marker);
		if ((flags & 1U) != 0U)
		{
			delete((void*)marker);
		}
		return marker;
	}

	/// <summary>
	/// Cleans up only the ListValue stored at byte offset 8 of the node, then frees the whole node
	/// when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyNodeListAulNode(Standard.NodeListAul._Node* node, uint flags)
	{
		rua((Native.ListValue*)((byte*)node + 8));
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		return node;
	}

	/// <summary>
	/// Calls rur through the const_iterator view of the iterator and never frees it.
	/// DestroyIndexIteratorAut makes the same call before its optional delete.
	/// </summary>
	internal unsafe static void ReleaseIndexIteratorAut(Native.IndexListAut.iterator* iterator)
	{
		rur((Native.IndexListAut.const_iterator*)iterator);
	}

	internal unsafe static void* DestroyIndexIteratorAut(Native.IndexListAut.iterator* iterator, uint flags)
	{
		rur((Native.IndexListAut.const_iterator*)iterator);
		if ((flags & 1U) != 0U)
		{
			delete((void*)iterator);
		}
		return iterator;
	}

	/// <summary>
	/// Same teardown shape, with rus.
	/// </summary>
	internal unsafe static void* DestroyIndexIteratorAuu(Native.IndexListAuu.iterator* iterator, uint flags)
	{
		rus(iterator);
		if ((flags & 1U) != 0U)
		{
			delete((void*)iterator);
		}
		return iterator;
	}

	/// <summary>
	/// Same teardown shape, with rut.
	/// </summary>
	internal unsafe static void* DestroyIndexIteratorAur(Native.IndexListAur.iterator* iterator, uint flags)
	{
		rut(iterator);
		if ((flags & 1U) != 0U)
		{
			delete((void*)iterator);
		}
		return iterator;
	}

	/// <summary>
	/// Same teardown shape for the three table types that follow, using rvu, rvv and rvw
	/// respectively.
	/// </summary>
	internal unsafe static void* DestroyTableAvt(Standard.TableAvt* table, uint flags)
	{
		rvu(table);
		if ((flags & 1U) != 0U)
		{
			delete((void*)table);
		}
		return table;
	}

	internal unsafe static void* DestroyTableAvu(Standard.TableAvu* table, uint flags)
	{
		rvv(table);
		if ((flags & 1U) != 0U)
		{
			delete((void*)table);
		}
		return table;
	}

	internal unsafe static void* DestroyTableAvv(Standard.TableAvv* table, uint flags)
	{
		rvw(table);
		if ((flags & 1U) != 0U)
		{
			delete((void*)table);
		}
		return table;
	}

	/// <summary>
	/// Only the mwstring at byte offset 20 of the report is cleaned up, with lyr.
	/// DestroyStringHolder uses the same routine at offset 0. No other field of the report gets a
	/// cleanup call here.
	/// </summary>
	internal unsafe static void* DestroyGougeReport(VerifierUtil.GougeReport* report, uint flags)
	{
		lyr((Native.mwstring*)((byte*)report + 20));
		if ((flags & 1U) != 0U)
		{
			delete((void*)report);
		}
		return report;
	}

	/// <summary>
	/// Unlike the neighbouring node destroyers, kkc receives the whole node rather than the payload
	/// at offset 8.
	/// </summary>
	internal unsafe static void* DestroyNodeListAwaNode(Standard.NodeListAwa._Node* node, uint flags)
	{
		kkc(node);
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		return node;
	}

	/// <summary>
	/// Cleans up the MeasureRecord at byte offset 8 of the node with rvx before the optional
	/// delete.
	/// </summary>
	internal unsafe static void* DestroyNodeListAwcNode(Standard.NodeListAwc._Node* node, uint flags)
	{
		rvx((cadcam.MeasureRecord*)((byte*)node + 8));
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		return node;
	}

	/// <summary>
	/// Cleans up the ObjectRecord at byte offset 8 of the node with rvy before the optional delete.
	/// </summary>
	internal unsafe static void* DestroyNodeListAolNode(Standard.NodeListAol._Node* node, uint flags)
	{
		rvy((Native.ObjectRecord*)((byte*)node + 8));
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		return node;
	}

	/// <summary>
	/// Same teardown shape, with rvz.
	/// </summary>
	internal unsafe static void* DestroyKeyHolder(Standard.KeyHolder* holder, uint flags)
	{
		rvz(holder);
		if ((flags & 1U) != 0U)
		{
			delete((void*)holder);
		}
		return holder;
	}

	internal unsafe static void VisitPostedMove(MeldeRix.MyPostedMoveVisitor* visitor, post.mwPostedMove* move)
	{
	}

	/// <summary>
	/// Creates a GCHandle with a null target and writes its value into the first 4 bytes of the
	/// native slot. This way the slot holds a handle before SetPostedMoveHandle gives it a target.
	/// GCHandle.Alloc(object) makes a Normal handle, which keeps any later target reachable until
	/// FreePostedMoveHandle runs, so each Alloc needs exactly one Free.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static PostedMoveHandle* AllocPostedMoveHandle(PostedMoveHandle* handle)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)value.ToPointer();
		return handle;
	}

	/// <summary>
	/// Frees the handle and then writes 0, so the slot no longer carries the released value. A
	/// later call that converts the zeroed slot to a GCHandle is rejected by the runtime with
	/// InvalidOperationException.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreePostedMoveHandle(PostedMoveHandle* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Changes the target of the existing handle without allocating a new one. Setting Target on
	/// the local copy still affects the shared entry, because a GCHandle value only names the
	/// runtime's handle entry. The slot must come from AllocPostedMoveHandle and must not have been
	/// freed.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static PostedMoveHandle* SetPostedMoveHandle(PostedMoveHandle* handle, MeldeRix.PostedMove move)
	{
		GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
		gcHandle.Target = move;
		return handle;
	}

	/// <summary>
	/// Returns the current target cast to PostedMove. The result is null until SetPostedMoveHandle
	/// has run, because the handle starts with a null target.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static MeldeRix.PostedMove GetPostedMoveHandle(PostedMoveHandle* handle)
	{
		return (MeldeRix.PostedMove)((GCHandle)new IntPtr(*(int*)handle)).Target;
	}

	/// <summary>
	/// Same teardown shape, with kkq.
	/// </summary>
	internal unsafe static void* DestroyNcInterpreter(VerifierUtil.mwvNcInterpreter* interpreter, uint flags)
	{
		kkq(interpreter);
		if ((flags & 1U) != 0U)
		{
			delete((void*)interpreter);
		}
		return interpreter;
	}

	/// <summary>
	/// Same teardown shape, with rxt.
	/// </summary>
	internal unsafe static void* DestroyProfileRecord(Native.ProfileRecord* record, uint flags)
	{
		rxt(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Same teardown shape, with rau.
	/// </summary>
	internal unsafe static void* DestroyIndexHolder(Native.IndexHolder* holder, uint flags)
	{
		rau(holder);
		if ((flags & 1U) != 0U)
		{
			delete((void*)holder);
		}
		return holder;
	}

	/// <summary>
	/// Same teardown shape, with rxv.
	/// </summary>
	internal unsafe static void* DestroyOptionList(Standard.OptionList* list, uint flags)
	{
		rxv(list);
		if ((flags & 1U) != 0U)
		{
			delete((void*)list);
		}
		return list;
	}

	/// <summary>
	/// Views the container as a DestructibleRecordHq and runs pqy on it before the optional delete.
	/// </summary>
	internal unsafe static void* DestroyTargetContainer(VerifierUtil.mwvNcInterpreter.TargetContainer* container, uint flags)
	{
		pqy((Native.DestructibleRecordHq*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return container;
	}

	/// <summary>
	/// Same teardown shape, with rzc.
	/// </summary>
	internal unsafe static void* DestroyPointTable(Native.NativeCurve* table, uint flags)
	{
		rzc(table);
		if ((flags & 1U) != 0U)
		{
			delete((void*)table);
		}
		return table;
	}

	/// <summary>
	/// Hands the surface to sbo as a SurfaceBase at the same address. No memory is released.
	/// </summary>
	internal unsafe static void ReleaseSurfaceData(geoDef.SurfaceData* surface)
	{
		sbo((geoDef.SurfaceBase*)surface);
	}

	/// <summary>
	/// Runs ryc on the matrix through its ControlMatrixBase view. Like the two methods that follow,
	/// it never frees memory.
	/// </summary>
	internal unsafe static void ReleaseControlMatrix2d(cadcam.mw2dControlMatrix* matrix)
	{
		ryc((Standard.ControlMatrixBase*)matrix);
	}

	/// <summary>
	/// Point matrix variant: ryd runs on the Point3dMatrixBase view.
	/// </summary>
	internal unsafe static void ReleasePoint3dMatrix2d(cadcam.mw2dPoint3dMatrix* matrix)
	{
		ryd((Standard.Point3dMatrixBase*)matrix);
	}

	/// <summary>
	/// Weight matrix variant: rye runs on the WeightMatrixBase view.
	/// </summary>
	internal unsafe static void ReleaseWeightMatrix2d(cadcam.mw2dWeightMatrix* matrix)
	{
		rye((Standard.WeightMatrixBase*)matrix);
	}

	/// <summary>
	/// Same teardown shape, with rze.
	/// </summary>
	internal unsafe static void* DestroyPartRecord(Native.NativeSurface* record, uint flags)
	{
		rze(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Hands the curve to rzf as a CurveBase at the same address, without freeing it.
	/// </summary>
	internal unsafe static void ReleaseCurveData(geoDef.CurveData* curve)
	{
		rzf((Native.CurveBase*)curve);
	}

	/// <summary>
	/// Same teardown shape, with ryg.
	/// </summary>
	internal unsafe static void* DestroyStockRecord(Standard.StockRecord* record, uint flags)
	{
		ryg(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Same teardown shape, with onn.
	/// </summary>
	internal unsafe static void* DestroyParamMap(Standard.NativeDoubleVector* map, uint flags)
	{
		onn(map);
		if ((flags & 1U) != 0U)
		{
			delete((void*)map);
		}
		return map;
	}

	/// <summary>
	/// Passes the message straight to Win32 DispatchMessageW and returns its result unchanged,
	/// which is the value the window procedure returned.
	/// </summary>
	internal unsafe static int DispatchMessage(tagMSG* lpMsg)
	{
		return Module1.DispatchMessageW(lpMsg);
	}

	/// <summary>
	/// Wraps GetMessageW. It returns nonzero for an ordinary message, 0 when WM_QUIT is retrieved
	/// and -1 on error, so a loop that runs while the result is nonzero also runs on -1.
	/// </summary>
	internal unsafe static int GetMessage(tagMSG* lpMsg, WindowHandle* hWnd, uint wMsgFilterMin, uint wMsgFilterMax)
	{
		return Module1.GetMessageW(lpMsg, hWnd, wMsgFilterMin, wMsgFilterMax);
	}

	/// <summary>
	/// Resolves the managed ParamInteractor from the handle slot at byte offset 4 and forwards the
	/// call. This forwarder, and the others through EditSawMachiningStockSurfaces2, have no try
	/// block, so an exception from the managed side leaves the method. If SetInteractorHandle never
	/// ran, the target is null and the call throws NullReferenceException.
	/// </summary>
	internal unsafe static void EditDriveSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditDriveSurfaces();
	}

	/// <summary>
	/// The uint index is reinterpreted as int: 5 stays 5, while 4294967295 arrives as -1.
	/// </summary>
	internal unsafe static void EditCheckSurfaces2(MeldeRix.InternalParamInteractor* interactor, uint vSurfaceIndex)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditCheckSurfaces((int)vSurfaceIndex);
	}

	internal unsafe static void EditCheckSurfaces4Link2Toolpaths2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditCheckSurfaces4Link2Toolpaths();
	}

	internal unsafe static void EditStockDefinition2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditStockDefinition();
	}

	internal unsafe static void EditProjectionCurves2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditProjectionCurves();
	}

	internal unsafe static void Edit2dContainmentCurves2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).Edit2dContainmentCurves();
	}

	internal unsafe static void EditEdgeCurves2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditEdgeCurves();
	}

	internal unsafe static void EditUpperEdgeCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditUpperEdgeCurve();
	}

	internal unsafe static void EditLowerEdgeCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditLowerEdgeCurve();
	}

	internal unsafe static void EditTiltCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditTiltCurve();
	}

	internal unsafe static void EditLeadCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditLeadCurve();
	}

	internal unsafe static void EditTiltLines2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditTiltLines();
	}

	internal unsafe static void EditToolPath2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditToolPath();
	}

	internal unsafe static void EditSingleEdgeSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSingleEdgeSurfaces();
	}

	internal unsafe static void EditUpperEdgeSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditUpperEdgeSurfaces();
	}

	internal unsafe static void EditLowerEdgeSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditLowerEdgeSurfaces();
	}

	internal unsafe static void EditMachiningSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditMachiningSurfaces();
	}

	internal unsafe static void EditStock2dContainment2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditStock2dContainment();
	}

	/// <summary>
	/// Forwards the hide event in the same way as the edit calls.
	/// </summary>
	internal unsafe static void InvokeOnHide(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).OnHide();
	}

	/// <summary>
	/// Reads the units from the managed interactor and maps them through Converters.ConvertUnit
	/// into mwUnitsFactory.Units.
	/// </summary>
	internal unsafe static measures.mwUnitsFactory.Units GetConvertedUnits(MeldeRix.InternalParamInteractor* interactor)
	{
		return MeldeRix.Converters.ConvertUnit(Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).GetUnits());
	}

	internal unsafe static void EditDrillHoleLines2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditDrillHoleLines();
	}

	internal unsafe static void EditDrillPoints2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditDrillPoints();
	}

	internal unsafe static void EditOrientationLines2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditOrientationLines();
	}

	internal unsafe static void EditDriveCurves2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditDriveCurves();
	}

	internal unsafe static void EditContainmentCurvesForLinks2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditContainmentCurvesForLinks();
	}

	internal unsafe static void EditSwarfMillSyncLines2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillSyncLines();
	}

	internal unsafe static void EditSwarfMillFloorSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillFloorSurfaces();
	}

	internal unsafe static void EditSwarfMillPartSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillPartSurfaces();
	}

	internal unsafe static void EditSwarfMillCheckSurfacesForDegouging2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillCheckSurfacesForDegouging();
	}

	internal unsafe static void EditSwarfMillCheckSurfacesForRelinking2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillCheckSurfacesForRelinking();
	}

	internal unsafe static void EditSwarfMillCheckSurfacesForRetracting2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSwarfMillCheckSurfacesForRetracting();
	}

	internal unsafe static void EditPortMachiningSpine2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditPortMachiningSpine();
	}

	internal unsafe static void EditUserDefinedContainment2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditUserDefinedContainment();
	}

	internal unsafe static void EditFeedControlZone2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditFeedControlZone();
	}

	internal unsafe static void EditFloorSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditFloorSurfaces();
	}

	internal unsafe static void EditCeilingSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditCeilingSurfaces();
	}

	internal unsafe static void EditWallSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditWallSurfaces();
	}

	internal unsafe static void EditImpellerBladeSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditImpellerBladeSurfaces();
	}

	internal unsafe static void EditImpellerHubSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditImpellerHubSurfaces();
	}

	internal unsafe static void EditImpellerShroudSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditImpellerShroudSurfaces();
	}

	internal unsafe static void EditImpellerCheckSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditImpellerCheckSurfaces();
	}

	internal unsafe static void EditSawMachiningModelSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSawMachiningModelSurfaces();
	}

	internal unsafe static void EditSawMachiningTrimmingSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSawMachiningTrimmingSurfaces();
	}

	internal unsafe static void EditSawMachiningSlottingSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSawMachiningSlottingSurfaces();
	}

	internal unsafe static void EditSawMachiningStockSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSawMachiningStockSurfaces();
	}

	/// <summary>
	/// From here on, each forwarder wraps the managed call in a try block. Any exception is caught
	/// and its ToString text, including the stack trace, is shown in a modal message box. The
	/// method then returns normally, so the caller never sees the exception.
	/// </summary>
	internal unsafe static void EditSawMachiningCheckSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditSawMachiningCheckSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditOpticMainSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditOpticMainSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditOpticMainPointGrid2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditOpticMainPointGrid();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditOpticCompensationPointGrid2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditOpticCompensationPointGrid();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditPartSupportSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditPartSupportSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditWireframeExtrudeProfileCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditWireframeExtrudeProfileCurve();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditWireframeExtrudeSweepRail2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditWireframeExtrudeSweepRail();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditTabsPoints2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditTabsPoints();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditTargetSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditTargetSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditReferenceCurve2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditReferenceCurve();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditOverhangArea2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditOverhangArea();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditRotaryMachiningWallSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditRotaryMachiningWallSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditRotaryMachiningHubSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditRotaryMachiningHubSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditRotaryMachiningShroudSurfaces2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditRotaryMachiningShroudSurfaces();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditRestStock2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditRestStock();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditCheckSurfacesForUndercut3Plus22(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditCheckSurfacesForUndercut3Plus2();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditFixtureCurves2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditFixtureCurves();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditStartPoints2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditStartPoints();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void EditStockAreaLimit2dContainment2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditStockAreaLimit2dContainment();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	internal unsafe static void AddAdditionalMachiningSurface2(MeldeRix.InternalParamInteractor* interactor)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).AddAdditionalMachiningSurface();
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	/// <summary>
	/// Unlike EditCheckSurfaces2, the index is passed on as uint, so it never changes sign.
	/// </summary>
	internal unsafe static void EditAdditionalMachiningSurface2(MeldeRix.InternalParamInteractor* interactor, uint index)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).EditAdditionalMachiningSurface(index);
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	/// <summary>
	/// Same guarded shape, forwarding index unchanged to RemoveAdditionalMachiningSurface.
	/// </summary>
	internal unsafe static void RemoveAdditionalMachiningSurface2(MeldeRix.InternalParamInteractor* interactor, uint index)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).RemoveAdditionalMachiningSurface(index);
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	/// <summary>
	/// Same guarded shape, forwarding index unchanged to DeleteAdditionalMachiningSurface.
	/// </summary>
	internal unsafe static void DeleteAdditionalMachiningSurface2(MeldeRix.InternalParamInteractor* interactor, uint index)
	{
		try
		{
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).DeleteAdditionalMachiningSurface(index);
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	/// <summary>
	/// Copies a Win32 HELPINFO into a managed HelpInformation and asks the managed interactor
	/// whether help should also be shown by the caller. The offsets follow the 32-bit HELPINFO
	/// layout: iContextType at 4, iCtrlId at 8, hItemHandle at 12, dwContextId at 16, and MousePos
	/// x and y at 20 and 24. cbSize at offset 0 is not read.
	/// </summary>
	internal unsafe static void HandleHelpRequest(MeldeRix.InternalParamInteractor* interactor, tagHELPINFO* pHelpInfo, int pageID, bool* alsoCall5axuiHelp)
	{
		try
		{
			byte validFlag;
			bool callHelp;
			Point itemPos;
			IntPtr hItemHandle;
			// Starts from default so that, for a null pHelpInfo, every field other than IsValid
			// stays zero.
			MeldeRix.HelpInformation helpInfo = default(MeldeRix.HelpInformation);
			if (pHelpInfo != null)
			{
				helpInfo.ContextType = *(int*)((byte*)pHelpInfo + 4);
				helpInfo.ControlType = *(int*)((byte*)pHelpInfo + 8);
				hItemHandle = new IntPtr(*(int*)((byte*)pHelpInfo + 12));
				helpInfo.ItemHandle = hItemHandle;
				// dwContextId is read as int and cast to uint, which keeps the bit pattern.
				helpInfo.ContextID = (uint)(*(int*)((byte*)pHelpInfo + 16));
				itemPos = new Point(*(int*)((byte*)pHelpInfo + 20), *(int*)((byte*)pHelpInfo + 24));
				helpInfo.MousePoint = itemPos;
				validFlag = 1;
			}
			else
			{
				validFlag = 0;
			}
			// IsValid is true only when pHelpInfo was non-null, which tells the managed side
			// whether the other fields were filled in.
			helpInfo.IsValid = (validFlag != 0);
			// pageID passes through untouched. If OnHelp throws, the catch below runs and
			// *alsoCall5axuiHelp keeps whatever value the caller had put there.
			Module1.GetInteractorHandle((InteractorHandle*)((byte*)interactor + 4)).OnHelp(helpInfo, pageID, out callHelp);
			*alsoCall5axuiHelp = callHelp;
		}
		catch (Exception value)
		{
			MessageBox.Show(value.ToString());
		}
	}

	/// <summary>
	/// Same scheme as AllocPostedMoveHandle, for the slot through which every forwarder above
	/// reaches its ParamInteractor. The handle starts with a null target.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal unsafe static InteractorHandle* AllocInteractorHandle(InteractorHandle* handle)
	{
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(int*)handle = (int)value.ToPointer();
		return handle;
	}

	/// <summary>
	/// Frees and zeroes the slot. After this, any forwarder called on the same native interactor
	/// fails when it converts the zero slot to a GCHandle.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void FreeInteractorHandle(InteractorHandle* handle)
	{
		((GCHandle)new IntPtr(*(int*)handle)).Free();
		*(int*)handle = 0;
	}

	/// <summary>
	/// Gives the existing handle its ParamInteractor target. This must run after
	/// AllocInteractorHandle and before any forwarder, or GetInteractorHandle returns null.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static InteractorHandle* SetInteractorHandle(InteractorHandle* handle, MeldeRix.ParamInteractor interactor)
	{
		GCHandle gcHandle = (GCHandle)new IntPtr(*(int*)handle);
		gcHandle.Target = interactor;
		return handle;
	}

	/// <summary>
	/// Every interactor method in this file goes through here: it reads the int slot, rebuilds the
	/// GCHandle and casts the target to ParamInteractor.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static MeldeRix.ParamInteractor GetInteractorHandle(InteractorHandle* handle)
	{
		return (MeldeRix.ParamInteractor)((GCHandle)new IntPtr(*(int*)handle)).Target;
	}

	/// <summary>
	/// Cleans up the mwstring that starts at the holder's first byte with lyr, then deletes the
	/// holder when bit 0 of flags is set.
	/// </summary>
	internal unsafe static void* DestroyStringHolder(Standard.StringHolder* holder, uint flags)
	{
		lyr((Native.mwstring*)holder);
		if ((flags & 1U) != 0U)
		{
			delete((void*)holder);
		}
		return holder;
	}

	/// <summary>
	/// Same teardown shape, with kox.
	/// </summary>
	internal unsafe static void* DestroyPostDefinition(post.mwPostDefinition* definition, uint flags)
	{
		kox(definition);
		if ((flags & 1U) != 0U)
		{
			delete((void*)definition);
		}
		return definition;
	}

	/// <summary>
	/// Runs sdh on the container through its DefinitionList view before the optional delete.
	/// </summary>
	internal unsafe static void* DestroyPostDefinitionContainer(post.mwPostDefinitionContainer* container, uint flags)
	{
		sdh((Standard.DefinitionList*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return container;
	}

	/// <summary>
	/// Cleanup-only counterpart of DestroyPostDefinitionContainer: sdh runs and the container's
	/// memory stays allocated.
	/// </summary>
	internal unsafe static void ReleasePostDefinitionContainer(post.mwPostDefinitionContainer* container)
	{
		sdh((Standard.DefinitionList*)container);
	}

	/// <summary>
	/// Same teardown shape, with sdg.
	/// </summary>
	internal unsafe static void* DestroyDefinitionRecord(Native.DefinitionRecord* record, uint flags)
	{
		sdg(record);
		if ((flags & 1U) != 0U)
		{
			delete((void*)record);
		}
		return record;
	}

	/// <summary>
	/// Same teardown shape for the control entry types here: mdq for Qf, then mfl, rww, mfc and mey
	/// for Qg, Qi, Qj and Qk.
	/// </summary>
	internal unsafe static void* DestroyControlEntryQf(Native.ControlEntryQf* entry, uint flags)
	{
		mdq(entry);
		if ((flags & 1U) != 0U)
		{
			delete((void*)entry);
		}
		return entry;
	}

	internal unsafe static void* DestroyControlEntryQg(Native.ControlEntryQg* entry, uint flags)
	{
		mfl(entry);
		if ((flags & 1U) != 0U)
		{
			delete((void*)entry);
		}
		return entry;
	}

	internal unsafe static void* DestroyControlEntryQi(Native.ControlEntryQi* entry, uint flags)
	{
		rww(entry);
		if ((flags & 1U) != 0U)
		{
			delete((void*)entry);
		}
		return entry;
	}

	internal unsafe static void* DestroyControlEntryQj(Native.ControlEntryQj* entry, uint flags)
	{
		mfc(entry);
		if ((flags & 1U) != 0U)
		{
			delete((void*)entry);
		}
		return entry;
	}

	internal unsafe static void* DestroyControlEntryQk(Native.ControlEntryQk* entry, uint flags)
	{
		mey(entry);
		if ((flags & 1U) != 0U)
		{
			delete((void*)entry);
		}
		return entry;
	}
}
