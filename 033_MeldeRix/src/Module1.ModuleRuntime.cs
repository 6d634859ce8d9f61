/*
 * Bridges managed code and native memory for a mixed-mode module. It copies motion records and
 * wide-string buffers field by field at fixed byte offsets, and it tears down native containers.
 * It also keeps managed objects reachable from native structs through GCHandle values stored in
 * four-byte slots, which the progress, draw and message wrappers read back through their
 * Get...Target methods. Each slot must therefore be allocated and given a target before use, and
 * freed afterwards. Startup and shutdown share static flags and counters: LoadNativeModule raises
 * moduleReferenceCount, and OnDomainUnload or HandleUnloadFailure lowers it and uninitializes the
 * default domain when it reaches zero.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using MeldeRix;

internal partial class Module1
{
	/// <summary>
	/// Copies a five-axis move in place, returning target. The shared CNC-move part goes first
	/// through CopyCncMove, then the extra fields: two bounding points at offsets 88 and 112, an
	/// int at 136 and a byte at 140. The offsets must match the native layout exactly, or
	/// neighbouring fields are overwritten.
	/// </summary>
	internal static unsafe cadcam.mw5axMove* CopyFiveAxisMove(cadcam.mw5axMove* target, cadcam.mw5axMove* source)
	{
		// The five-axis record starts with the CNC-move layout, so the pointer cast lets the base
		// copier fill bytes 8 to 83.
		Module1.CopyCncMove((cadcam.mwCNCMove*)target, (cadcam.mwCNCMove*)source);
		Module1.CopyBoundingPoint((cadcam.BoundingPointBb*)((byte*)target + 88), (cadcam.BoundingPointBb*)((byte*)source + 88));
		Module1.CopyBoundingPoint((cadcam.BoundingPointBb*)((byte*)target + 112), (cadcam.BoundingPointBb*)((byte*)source + 112));
		*(int*)((byte*)target + 136) = *(int*)((byte*)source + 136);
		*((byte*)target + 140) = *((byte*)source + 140);
		return target;
	}

	/// <summary>
	/// Copies the CNC-move fields one by one: a double at 8, bounding points at 16 and 40, a double
	/// at 64, an int at 72, a byte at 76 and an int at 80. Bytes 0 to 7 of target are left as they
	/// were. Padding between fields is never touched.
	/// </summary>
	internal static unsafe cadcam.mwCNCMove* CopyCncMove(cadcam.mwCNCMove* target, cadcam.mwCNCMove* source)
	{
		*(double*)((byte*)target + 8) = *(double*)((byte*)source + 8);
		Module1.CopyBoundingPoint((cadcam.BoundingPointBb*)((byte*)target + 16), (cadcam.BoundingPointBb*)((byte*)source + 16));
		Module1.CopyBoundingPoint((cadcam.BoundingPointBb*)((byte*)target + 40), (cadcam.BoundingPointBb*)((byte*)source + 40));
		*(double*)((byte*)target + 64) = *(double*)((byte*)source + 64);
		*(int*)((byte*)target + 72) = *(int*)((byte*)source + 72);
		*((byte*)target + 76) = *((byte*)source + 76);
		*(int*)((byte*)target + 80) = *(int*)((byte*)source + 80);
		return target;
	}

	/// <summary>
	/// Builds on CopyFiveAxisMove, which covers bytes up to 140, then adds the one extra double at
	/// offset 144.
	/// </summary>
	internal static unsafe cadcam.mw6axMove* CopySixAxisMove(cadcam.mw6axMove* target, cadcam.mw6axMove* move)
	{
		Module1.CopyFiveAxisMove((cadcam.mw5axMove*)target, (cadcam.mw5axMove*)move);
		*(double*)((byte*)target + 144) = *(double*)((byte*)move + 144);
		return target;
	}

	/// <summary>
	/// Destroys the container's contents, then frees its memory only when bit 0 of flags is set.
	/// Flags 0 suits storage the caller owns, such as an embedded or stack object. Flags 1 suits a
	/// heap object. The pointer is returned either way, so after a flags-1 call it must not be
	/// dereferenced.
	/// </summary>
	internal static unsafe void* DestructCbz(Standard.CbzContainer* container, uint flags)
	{
		// The container is torn down through the CceContainer routine, so the two types must share
		// a layout at least as far as that routine reads.
		Module1.DestroyCce((Standard.CceContainer*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	/// <summary>
	/// Same pattern as DestructCbz: the contents are always destroyed, and the memory is released
	/// only when flags has bit 0.
	/// </summary>
	internal static unsafe void* DestructAgv(Standard.AgvContainer* container, uint flags)
	{
		Module1.DestroyAgv(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructAgx(machsim.AgxContainer* container, uint flags)
	{
		Module1.DestroyAgx(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCcx(Standard.CcxContainer* container, uint flags)
	{
		// Teardown goes through the CdgContainer routine on the cast pointer, the same call
		// ReleaseCcx makes without freeing.
		Module1.DestroyCdg((Standard.CdgContainer*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCcz(Standard.CczContainer* container, uint flags)
	{
		Module1.DestroyCdk((Standard.CdkContainer*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCdb(Standard.CdbContainer* container, uint flags)
	{
		Module1.DestroyCdo((Standard.CdoContainer*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCdd(Standard.CddContainer* container, uint flags)
	{
		Module1.DestroyCds((Standard.CdsContainer*)container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCdf(machsim.CdfContainer* container, uint flags)
	{
		Module1.DestroyCdf(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	/// <summary>
	/// Destroys the contents only and never frees the memory, like DestructCcx called with flags 0.
	/// </summary>
	internal static unsafe void ReleaseCcx(Standard.CcxContainer* container)
	{
		Module1.DestroyCdg((Standard.CdgContainer*)container);
	}

	/// <summary>
	/// Reads a native option pair: the first four bytes as the enum value and the byte at offset 4
	/// as the flag, where any nonzero byte counts as true. For example, bytes 02 00 00 00 01 give
	/// (2, true).
	/// </summary>
	internal static unsafe KeyValuePair<ToolpathParameters.CCWith2DegOptionsListCCWith2DegOptions, bool> ReadCCWith2DegOptionPair(Standard.CCWith2DegOptionPair* from)
	{
		KeyValuePair<ToolpathParameters.CCWith2DegOptionsListCCWith2DegOptions, bool> result = new KeyValuePair<ToolpathParameters.CCWith2DegOptionsListCCWith2DegOptions, bool>((ToolpathParameters.CCWith2DegOptionsListCCWith2DegOptions)(*(int*)from), *((byte*)from + 4) != 0);
		return result;
	}

	/// <summary>
	/// Destroys the vector's contents, then deletes the vector itself when flags bit 0 is set, as
	/// the container destructors above do.
	/// </summary>
	internal static unsafe void* DestructPn(Standard.NativeCollCtrlOpParamsVector* vector, uint flags)
	{
		Module1.DestroyCollCtrlOpParamsVector(vector);
		if ((flags & 1U) != 0U)
		{
			delete((void*)vector);
		}
		return (void*)vector;
	}

	internal static unsafe void* DestructPo(Standard.NativeCollCheckOptionListVector* vector, uint flags)
	{
		Module1.DestroyCollCheckOptionListVector(vector);
		if ((flags & 1U) != 0U)
		{
			delete((void*)vector);
		}
		return (void*)vector;
	}

	internal static unsafe void* DestructTy(misc.NativeStockTypeHandle* stockType, uint flags)
	{
		Module1.DestroyStockTypeHandle(stockType);
		if ((flags & 1U) != 0U)
		{
			delete((void*)stockType);
		}
		return (void*)stockType;
	}

	internal static unsafe void* DestructPp(Standard.NativeStockTypeVector* vector, uint flags)
	{
		Module1.DestroyStockTypeVector(vector);
		if ((flags & 1U) != 0U)
		{
			delete((void*)vector);
		}
		return (void*)vector;
	}

	internal static unsafe void* DestructHc(misc.HcContainer* container, uint flags)
	{
		Module1.DestroyHc(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructHe(misc.HeContainer* container, uint flags)
	{
		Module1.DestroyHe(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	/// <summary>
	/// Marshalled as a single byte, so native callers receive 1 or 0. The test is a plain type
	/// check that is false for null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTransformationMatrix(object u)
	{
		return u is TransformationMatrix;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsTransformationMatrixd(object u)
	{
		return u is TransformationMatrixd;
	}

	internal static unsafe void* DestructRf(misc.RfContainer* container, uint flags)
	{
		Module1.DestroyRf(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void ReleaseMwString(Standard.MwStringHolder* holder)
	{
		Module1.DestroyMwString((misc.mwstring*)holder);
	}

	internal static unsafe void ReleaseUpdateHandler(UpdateHandler* handler)
	{
		Module1.DestroyMwUpdateHandler((mwUpdateHandler*)handler);
	}

	/// <summary>
	/// Reads the byte at offset 16 of the handler, and any nonzero value counts as set.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsUpdateHandlerFlagSet(UpdateHandler* handler)
	{
		return *((byte*)handler + 16) != 0;
	}

	/// <summary>
	/// Only the lastCalculated output time is destroyed. The handler and cutNumber are not read.
	/// </summary>
	internal static unsafe void UpdateLastCalculated(UpdateHandler* handler, misc.OutputTime* lastCalculated, uint cutNumber)
	{
		Module1.DestroyOutputTime(lastCalculated);
	}

	internal static unsafe void ReleaseChunkHandler(MeldeRix.ChunkHandler* handler)
	{
		Module1.DestroyChunkDetectionHandler((VerifierUtil.mwvChunkDetectionHandler*)handler);
	}

	internal static unsafe void* DestructMm(misc.MmContainer* container, uint flags)
	{
		Module1.DestroyMm(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructIi(Standard.IiContainer* container, uint flags)
	{
		Module1.DestroyIi(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructCft(Standard.CftContainer* container, uint flags)
	{
		Module1.DestroyCft(container);
		if ((flags & 1U) != 0U)
		{
			delete((void*)container);
		}
		return (void*)container;
	}

	internal static unsafe void* DestructSetToolParameters(VerifierUtil.mwSetToolParameters* parameters, uint flags)
	{
		Module1.DestroySetToolParameters(parameters);
		if ((flags & 1U) != 0U)
		{
			delete((void*)parameters);
		}
		return (void*)parameters;
	}

	/// <summary>
	/// Counts bytes up to the first zero. For example, "abc" gives 3, and an empty string or null
	/// gives 0.
	/// </summary>
	internal static unsafe uint GetCStringLength(byte* s)
	{
		if (s == null)
		{
			return 0U;
		}
		uint result = 0U;
		if (*s != 0)
		{
			do
			{
				result += 1U;
			}
			while (s[result] != 0);
		}
		return result;
	}

	/// <summary>
	/// Returns the index of the first byte equal to c, or the index of the terminator if c never
	/// appears. For "ab cd" with c = 32 this is 2, and for "abcd" it is 4, so in both cases the
	/// result is the length of the leading token. Null and a string whose first byte is c or 0 give
	/// 0.
	/// </summary>
	internal static unsafe uint FindCharInCString(byte* s, byte c)
	{
		if (s == null)
		{
			return 0U;
		}
		uint index = 0U;
		byte current = *s;
		if (current != 0)
		{
			while (current != c)
			{
				index += 1U;
				current = s[index];
				if (current == 0)
				{
					break;
				}
			}
		}
		// This re-reads the byte where the scan stopped, which is either c or the terminator.
		current = s[index];
		if (current != 0 && current != c)
		{
			return 0U;
		}
		return index;
	}

	/// <summary>
	/// Returns 1 when the first n bytes of a and b are equal and neither string ends before n. A
	/// terminator inside the range stops the scan early, so "ab" against "ab" with n = 3 returns 0.
	/// With n = 0 and both pointers non-null the result is 1. If a is null, the result is 1 only
	/// when b is also null and n is 0.
	/// </summary>
	internal static unsafe byte CompareByteRange(byte* a, byte* b, uint n)
	{
		if (a == null)
		{
			return (byte)((b == null && n == 0U) ? 1 : 0);
		}
		if (b == null)
		{
			return 0;
		}
		uint matched = 0U;
		while (matched < n)
		{
			byte left = a[matched];
			if (left == 0)
			{
				break;
			}
			byte right = b[matched];
			if (right == 0 || left != right)
			{
				break;
			}
			matched += 1U;
		}
		return (byte)((matched == n) ? 1 : 0);
	}

	/// <summary>
	/// Tests whether name appears as a whole token in the space-separated string that glGetString
	/// returns. Matching needs both equal length and equal bytes, so a name that is a prefix of a
	/// longer token is rejected. A current GL context is needed, because a null result gives 0.
	/// </summary>
	internal static unsafe byte glewGetExtension(sbyte* name)
	{
		uint nameLength = 0U;
		if (name != null)
		{
			while (((byte*)name)[nameLength] != 0)
			{
				nameLength += 1U;
			}
		}
		byte* extensions = glGetString(7939U);
		if (extensions == null)
		{
			return 0;
		}
		uint extensionsLength = 0U;
		while (extensions[extensionsLength] != 0)
		{
			extensionsLength += 1U;
		}
		byte* end = extensions + extensionsLength;
		while (extensions < end)
		{
			// Length of the token at the cursor, measured up to the next space or the terminator.
			uint length = Module1.FindCharInCString(extensions, 32);
			// Example: name "ab" against "xy ab". The first token "xy" has length 2, but
			// CompareByteRange fails at byte 0. The cursor then moves 3 bytes to "ab", which
			// matches and returns 1.
			if (nameLength == length && Module1.CompareByteRange((byte*)name, extensions, length) != 0)
			{
				return 1;
			}
			// The jump skips the token and its separating space. After the last token the cursor
			// lands one past end, which ends the loop.
			extensions += length + 1U;
		}
		return 0;
	}

	internal static uint glewInit()
	{
		// Any nonzero result from GlewContextInit is returned as-is, and wglewContextInit runs
		// only after it returns 0.
		uint result = Module1.GlewContextInit();
		if (result != 0U)
		{
			return result;
		}
		return wglewContextInit();
	}

	internal static unsafe void ReleaseMachSimProgressHandler(mwMachSimVerifierProgressHandler* handler)
	{
		Module1.DestroyProgressDialogHandler((mwIProgressDialogHandler*)handler);
	}

	/// <summary>
	/// The managed progress target sits in the GCHandle slot at offset 4 of the handler. This and
	/// the following wrappers forward one call to it, so AllocateProgressHandle and
	/// SetProgressHandleTarget must already have run on that slot.
	/// </summary>
	internal static unsafe void SetProgressJob(VerificationProgressHandler* handler, VerifierUtil.mwMachSimVerifierProgressHandlerJobType job)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).SetJob(job);
	}

	internal static unsafe void ShowProgress(VerificationProgressHandler* handler)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).Show();
	}

	internal static unsafe void CloseProgress(VerificationProgressHandler* handler)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).Close();
	}

	internal static unsafe void SetProgressStyles(VerificationProgressHandler* handler, uint styles)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).SetStyles(styles);
	}

	internal static unsafe void AddProgressStyles(VerificationProgressHandler* handler, uint styles)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).AddStyles(styles);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static unsafe bool IsProgressAborted(VerificationProgressHandler* handler)
	{
		return Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).IsAborted();
	}

	internal static unsafe void SetProgressAborted(VerificationProgressHandler* handler, [MarshalAs(UnmanagedType.U1)] bool abort)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).SetAborted(abort);
	}

	internal static unsafe void SetProgressStepCount(VerificationProgressHandler* handler, uint stepCount)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).SetStepCount(stepCount);
	}

	/// <summary>
	/// Passes back whatever SetPos returns from the managed handler.
	/// </summary>
	internal static unsafe uint SetProgressPosition(VerificationProgressHandler* handler, uint value)
	{
		return Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).SetPos(value);
	}

	internal static unsafe uint StepProgress(VerificationProgressHandler* handler, uint stepCount)
	{
		return Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).StepIt(stepCount);
	}

	internal static unsafe void ResetProgress(VerificationProgressHandler* handler)
	{
		Module1.GetProgressHandleTarget((ProgressHandle*)((byte*)handler + 4)).Reset();
	}

	/// <summary>
	/// Creates a GCHandle with no target and stores its value as an int in the first four bytes of
	/// handle. The slot must be freed with FreeProgressHandle, or the handle stays allocated.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe ProgressHandle* AllocateProgressHandle(ProgressHandle* handle)
	{
		*(int*)handle = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return handle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe void FreeProgressHandle(ProgressHandle* handle)
	{
		// The handle is rebuilt from the stored int, freed, and then the slot is zeroed.
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe ProgressHandle* SetProgressHandleTarget(ProgressHandle* handle, VerificationProgressHandlerInt t)
	{
		// Replaces the target of the existing handle, so the slot value itself does not change.
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe VerificationProgressHandlerInt GetProgressHandleTarget(ProgressHandle* handle)
	{
		// Casts the target back. If no target was set, it is null, and the wrappers above then
		// throw NullReferenceException when they call through it.
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		return (VerificationProgressHandlerInt)gcHandle.Target;
	}

	/// <summary>
	/// The draw handle is read from offset 4 of the callback, and the DrawAction stored there is
	/// invoked.
	/// </summary>
	internal static unsafe void InvokeDrawCallback(MeldeRix.DrawCallbackHost.__l3.InternalDrawCallback* callback)
	{
		Module1.GetDrawHandleTarget((DrawHandle*)((byte*)callback + 4)).Invoke();
	}

	internal static unsafe void ReleaseDepthBufferContent(VerifierUtil.mwRefineHelpers.DepthBufferContent* content)
	{
		Module1.DestroyDepthBufferStorage((Standard.DepthBufferStorage*)content);
	}

	/// <summary>
	/// Same slot scheme as AllocateProgressHandle, but the slot holds a
	/// VerificationUtilities.DrawAction.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe DrawHandle* AllocateDrawHandle(DrawHandle* handle)
	{
		*(int*)handle = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeDrawHandle(DrawHandle* handle)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe DrawHandle* SetDrawHandleTarget(DrawHandle* handle, VerificationUtilities.DrawAction t)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe VerificationUtilities.DrawAction GetDrawHandleTarget(DrawHandle* handle)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		return (VerificationUtilities.DrawAction)gcHandle.Target;
	}

	/// <summary>
	/// uint.MaxValue marks the reason as not yet recorded.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainReasonSet()
	{
		return __native_dllmain_reason != uint.MaxValue;
	}

	/// <summary>
	/// A value of 1 is the Windows DLL_PROCESS_ATTACH reason.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainProcessAttach()
	{
		return __native_dllmain_reason == 1U;
	}

	/// <summary>
	/// A value of 0 is the Windows DLL_PROCESS_DETACH reason.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsDllMainProcessDetach()
	{
		return __native_dllmain_reason == 0U;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsVcclritReasonSet()
	{
		return __native_vcclrit_reason != uint.MaxValue;
	}

	/// <summary>
	/// True in three cases: when no DllMain reason is recorded, when a vcclrit reason is recorded,
	/// or when the recorded DllMain reason is neither attach (1) nor detach (0).
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeShutdownPending()
	{
		return __native_dllmain_reason == uint.MaxValue || __native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1U && __native_dllmain_reason != 0U);
	}

	/// <summary>
	/// Packs the original load failure and the exception raised while cleaning up after it into one
	/// exception.
	/// </summary>
	internal static void ThrowNestedLoadException(Exception innerException, Exception nestedException)
	{
		throw new ModuleRuntime.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new ModuleRuntime.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadExceptionWithInner(string errorMessage, Exception innerException)
	{
		throw new ModuleRuntime.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds handler to the ModuleUninitializer list, which LoadNativeModule's registration path
	/// uses to hook OnDomainUnload.
	/// </summary>
	internal static void RegisterUninitializeHandler(EventHandler handler)
	{
		ModuleRuntime.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Rebuilds a managed Guid from the native 16-byte layout. A four-byte value comes first, then
	/// two two-byte values, then eight single bytes, all read in host byte order.
	/// </summary>
	[SecuritySafeCritical]
	internal static unsafe Guid ConvertGuidPointer(_GUID* guid)
	{
		byte* bytes = (byte*)guid;
		Guid result = new Guid(*(uint*)bytes, *(ushort*)(bytes + 4), *(ushort*)(bytes + 6), bytes[8], bytes[9], bytes[10], bytes[11], bytes[12], bytes[13], bytes[14], bytes[15]);
		return result;
	}

	[SecuritySafeCritical]
	internal static unsafe int ProcessExitCookie(void* cookie)
	{
		GC.KeepAlive(2147483647);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupPending()
	{
		// Pending when the primary startup check is ready but the domain is not yet initialized.
		// It is also pending when the secondary check is ready, native code is not initialized,
		// and the native startup state is still uninitialized.
		return (Module1.IsPrimaryStartupReady() && !Module1.domainInitialized) || (Module1.IsSecondaryStartupReady() && !Module1.nativeInitialized && Module1.__native_startup_state == __enative_startup_state.__uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsStartupComplete()
	{
		return Module1.startupCompleted;
	}

	internal static void ClearPendingCount()
	{
		Module1.pendingCount = 0;
	}

	internal static void ResetPendingExitCount()
	{
		Module1.pendingExitCount = 0;
	}

	internal static void ClearPendingFlag()
	{
		Module1.pendingFlag = false;
	}

	internal static void ResetPrimaryProgressState()
	{
		Module1.primaryProgressState = ModuleRuntime.Progress.State.Idle;
	}

	internal static void ResetSecondaryProgressState()
	{
		Module1.secondaryProgressState = ModuleRuntime.Progress.State.Idle;
	}

	internal static void ResetTertiaryProgressState()
	{
		Module1.tertiaryProgressState = ModuleRuntime.Progress.State.Idle;
	}

	internal static void ResetQuaternaryProgressState()
	{
		Module1.quaternaryProgressState = ModuleRuntime.Progress.State.Idle;
	}

	[SecurityCritical]
	internal static unsafe void ReportDefaultAppDomainLoadFailure(ModuleRuntime.LanguageSupport* support)
	{
		// The message is stored in the support slot before initialization runs. If a later step
		// throws, LoadNativeModule reads this text back as the load-failure message.
		Module1.SetMessageHandleTarget((MessageHandle*)support, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		Module1.InitializeDefaultDomain();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void RegisterUnloadEventsFailure(ModuleRuntime.LanguageSupport* support)
	{
		// The message is updated before the unload handler is registered, so a failure here is
		// reported with this registration-specific text.
		Module1.SetMessageHandleTarget((MessageHandle*)support, "The C++ module failed to load during registration for the unload events.\n");
		Module1.RegisterUninitializeHandler(new EventHandler(Module1.OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		Module1._app_exit_callback();
	}

	/// <summary>
	/// Runs the exit callback and clears domainInitialized. Native teardown through _cexit happens
	/// only when nativeStarted is set, and it resets the startup state so a later startup test sees
	/// it as uninitialized. nativeInitialized is cleared in every case.
	/// </summary>
	[SecurityCritical]
	internal static unsafe int OnProcessExit(void* cookie)
	{
		Module1._exit_callback();
		Module1.domainInitialized = false;
		if (Module1.nativeStarted)
		{
			Module1._cexit();
			Module1.__native_startup_state = __enative_startup_state.__uninitialized;
			Module1.nativeStarted = false;
		}
		Module1.nativeInitialized = false;
		return 0;
	}

	[SecurityCritical]
	[PrePrepareMethod]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal static void OnDomainUnload(object source, EventArgs arguments)
	{
		// Runs at most once while pendingCount is nonzero, because only the first caller to swap
		// pendingExitCount from 0 to 1 gets past this test. ResetPendingExitCount reopens the
		// gate.
		if (Module1.pendingCount != 0 && Interlocked.Exchange(ref Module1.pendingExitCount, 1) == 0)
		{
			// Only the caller that drops moduleReferenceCount to zero uninitializes the default
			// domain. The app exit callback runs on every pass.
			bool lastReference = Interlocked.Decrement(ref Module1.moduleReferenceCount) == 0;
			Module1.RunAppExitCallback();
			if (lastReference)
			{
				Module1.UninitializeDefaultDomain();
			}
		}
	}

	/// <summary>
	/// Undoes the reference taken by LoadNativeModule when loading fails. If cleanup throws, both
	/// exceptions are wrapped in a nested-load exception. That exception replaces the
	/// ModuleLoadException the caller would have thrown next.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void HandleUnloadFailure(ModuleRuntime.LanguageSupport* support, Exception innerException)
	{
		try
		{
			bool lastReference = Interlocked.Decrement(ref Module1.moduleReferenceCount) == 0;
			Module1.RunAppExitCallback();
			if (lastReference)
			{
				Module1.UninitializeDefaultDomain();
			}
		}
		catch (Exception nestedException)
		{
			Module1.ThrowNestedLoadException(innerException, nestedException);
		}
		catch
		{
			Module1.ThrowNestedLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal static unsafe ModuleRuntime.LanguageSupport* AllocateLanguageSupportHandle(ModuleRuntime.LanguageSupport* support)
	{
		Module1.AllocateMessageHandle((MessageHandle*)support);
		return support;
	}

	[SecurityCritical]
	internal static unsafe void ReleaseLanguageSupportHandle(ModuleRuntime.LanguageSupport* support)
	{
		Module1.FreeMessageHandle((MessageHandle*)support);
	}

	/// <summary>
	/// Loads the module inside constrained regions. The reference-count increment sits in the
	/// finally block of an empty try, so a thread abort cannot separate the increment from setting
	/// referenced. On failure, the reference is released only if it was taken, and the message text
	/// from the support slot becomes the ModuleLoadException message. The slot must already be
	/// allocated through AllocateLanguageSupportHandle.
	/// </summary>
	[SecurityCritical]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[DebuggerStepThrough]
	internal static unsafe void LoadNativeModule(ModuleRuntime.LanguageSupport* support)
	{
		bool referenced = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			// This default message stands unless a later step, such as
			// ReportDefaultAppDomainLoadFailure, overwrites it with a more specific one.
			Module1.SetMessageHandleTarget((MessageHandle*)support, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref Module1.moduleReferenceCount);
				referenced = true;
			}
			Module1.InitializeLanguageSupport(support);
		}
		catch (Exception innerException)
		{
			if (referenced)
			{
				Module1.HandleUnloadFailure(support, innerException);
			}
			Module1.ThrowModuleLoadExceptionWithInner(Module1.GetMessageHandleTarget((MessageHandle*)support), innerException);
		}
		catch
		{
			if (referenced)
			{
				Module1.HandleUnloadFailure(support, null);
			}
			Module1.ThrowModuleLoadExceptionWithInner(Module1.GetMessageHandleTarget((MessageHandle*)support), null);
		}
	}

	/// <summary>
	/// Allocates an empty GCHandle in the first four bytes. SetMessageHandleTarget later fills it
	/// with a string.
	/// </summary>
	[DebuggerStepThrough]
	[SecuritySafeCritical]
	internal static unsafe MessageHandle* AllocateMessageHandle(MessageHandle* handle)
	{
		*(int*)handle = (int)((IntPtr)GCHandle.Alloc(null)).ToPointer();
		return handle;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void FreeMessageHandle(MessageHandle* handle)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Free();
		*(int*)handle = 0;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static unsafe MessageHandle* SetMessageHandleTarget(MessageHandle* handle, string t)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		gcHandle.Target = t;
		return handle;
	}

	[SecuritySafeCritical]
	internal static unsafe string GetMessageHandleTarget(MessageHandle* handle)
	{
		GCHandle gcHandle = (GCHandle)(IntPtr)(*(int*)handle);
		// Returns null if no message has been set, and throws InvalidCastException if the target
		// is not a string.
		return (string)gcHandle.Target;
	}

	[SpecialName]
	internal static unsafe Standard._Exception_ptr* CopyExceptionPtr(Standard._Exception_ptr* target, Standard._Exception_ptr* _Rhs)
	{
		__ExceptionPtrCopy((void*)target, (void*)_Rhs);
		return target;
	}

	internal static unsafe char* CopyWideChars(char* _First1, char* _First2, uint _Count)
	{
		// The count is in UTF-16 units, and shifting left by one turns it into bytes, so 5 chars
		// copy 10 bytes. The ranges must not overlap. Use MoveWideChars when they might.
		return (char*)memcpy((void*)_First1, (void*)_First2, _Count << 1);
	}

	internal static unsafe char* MoveWideChars(char* _First1, char* _First2, uint _Count)
	{
		// Same byte count as CopyWideChars, but memmove copies overlapping ranges correctly.
		return (char*)memmove((void*)_First1, (void*)_First2, _Count << 1);
	}

	/// <summary>
	/// Copies exactly one two-byte character.
	/// </summary>
	internal static unsafe void AssignWideChar(char* _Left, char* _Right)
	{
		*(short*)_Left = *(short*)_Right;
	}

	/// <summary>
	/// Both four-byte slots of target are cleared first, so AssignIteratorBase starts from an empty
	/// iterator instead of whatever bytes were there.
	/// </summary>
	[SpecialName]
	internal static unsafe Standard._Iterator_base12* CopyIteratorBase(Standard._Iterator_base12* target, Standard._Iterator_base12* _Right)
	{
		*(int*)target = 0;
		*(int*)((byte*)target + 4) = 0;
		Module1.AssignIteratorBase(target, _Right);
		return target;
	}

	internal static unsafe void DisposeIteratorBase(Standard._Iterator_base12* iterator)
	{
	}

	[SpecialName]
	internal static unsafe Standard.BgtValue* AssignBgt(Standard.BgtValue* target, Standard.BgtValue* source)
	{
		return target;
	}

	internal static unsafe void DestructRuntimeError(Standard.runtime_error* error)
	{
		Module1.DestructException((Standard.exception*)error);
	}

	/// <summary>
	/// Both locales end up sharing one implementation pointer. The reference increment keeps it
	/// alive until each copy is released.
	/// </summary>
	[SpecialName]
	internal static unsafe Standard.locale* CopyLocale(Standard.locale* target, Standard.locale* _Right)
	{
		int implementation = *(int*)_Right;
		*(int*)target = implementation;
		Module1.IncrementLocaleReference(implementation);
		return target;
	}

	internal static unsafe void DestructSystemError(Standard.system_error* error)
	{
		Module1.DestructException((Standard.exception*)error);
	}

	/// <summary>
	/// Teardown follows the chain ios failure, then system_error, then exception.
	/// </summary>
	internal static unsafe void DestructIosFailure(Standard.ios_base.failure* failure)
	{
		Module1.DestructSystemError((Standard.system_error*)failure);
	}

	/// <summary>
	/// A facet node holds two four-byte slots: the next node at offset 0 and the facet pointer at
	/// offset 4.
	/// </summary>
	internal static unsafe Standard._Fac_node* InitFacetNode(Standard._Fac_node* node, Standard._Fac_node* _Nextarg, Standard.locale.facet* _Facptrarg)
	{
		*(int*)node = (int)_Nextarg;
		*(int*)((byte*)node + 4) = (int)_Facptrarg;
		return node;
	}

	/// <summary>
	/// Empties the facet list while holding the facet lock. Each node is unlinked from the head
	/// before it is destroyed and deleted, so facetListHead never points at freed memory. The lock
	/// is taken in a finally block and released only if the locked flag was set.
	/// </summary>
	internal static unsafe void TidyFacets()
	{
		bool locked = false;
		int lockId = 0;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Module1.LockFacets(lockId);
				locked = true;
			}
			while (Module1.facetListHead != null)
			{
				Standard._Fac_node* node = Module1.facetListHead;
				// The head advances to the next pointer stored in the first slot of the current
				// node.
				Module1.facetListHead = (Standard._Fac_node*)(*(int*)Module1.facetListHead);
				Module1.DestructFacetNode(node, 1U);
			}
		}
		finally
		{
			if (locked)
			{
				Module1.UnlockFacets(lockId);
			}
		}
	}

	internal static unsafe void* DestructFacetNode(Standard._Fac_node* node, uint flags)
	{
		Module1.DisposeFacetNode(node);
		if ((flags & 1U) != 0U)
		{
			delete((void*)node);
		}
		return (void*)node;
	}

	internal static unsafe void TidyFacetRegistry(Standard._Fac_tidy_reg_t* registry)
	{
		Module1.TidyFacets();
	}

	/// <summary>
	/// Queues TidyFacetsCallback with _atexit_m_appdomain so the facet list is emptied when the
	/// appdomain exits.
	/// </summary>
	internal static unsafe void RegisterFacetTidy()
	{
		_atexit_m_appdomain((delegate*<void>)(&Module1.TidyFacetsCallback));
	}

	internal static void TidyFacetsCallback()
	{
		Module1.TidyFacets();
	}

	/// <summary>
	/// Pushes a new eight-byte node to the front of the list, linking it to the current head. The
	/// constructed flag makes the finally block delete the node only if filling it did not
	/// complete.
	/// </summary>
	internal static unsafe void RegisterFacet(Standard.locale.facet* facet)
	{
		Standard._Fac_node* node = (Standard._Fac_node*)@new(8U);
		bool constructed = false;
		Standard._Fac_node* value;
		try
		{
			if (node == null)
			{
				value = null;
				constructed = true;
			}
			else
			{
				*(int*)node = (int)Module1.facetListHead;
				*(int*)((byte*)node + 4) = (int)facet;
				value = node;
				constructed = true;
			}
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)node);
			}
		}
		Module1.facetListHead = value;
	}

	[SpecialName]
	internal static unsafe Standard.WideStringBuffer* CopyStringBuffer(Standard.WideStringBuffer* buffer, Standard.WideStringBuffer* _Right)
	{
		// Flags false resets the target to an empty inline string without freeing anything, and
		// then the whole of _Right is assigned in.
		Module1.ResizeStringBuffer(buffer, false, 0U);
		Module1.AssignStringBuffer(buffer, _Right, 0U, uint.MaxValue);
		return buffer;
	}

	/// <summary>
	/// Frees any heap storage and leaves an empty inline string.
	/// </summary>
	internal static unsafe void TidyStringBuffer(Standard.WideStringBuffer* buffer)
	{
		Module1.ResizeStringBuffer(buffer, true, 0U);
	}

	[SpecialName]
	internal static unsafe Standard.GgValue* AssignGg(Standard.GgValue* target, Standard.GgValue* source)
	{
		return target;
	}

	/// <summary>
	/// Layout: the data pointer or inline characters start at offset 0, the size is at 16, and the
	/// capacity is at 20. A capacity of 8 or more means the characters live on the heap. With
	/// _Built set, the first _Newsize characters are copied back inline and the heap block is
	/// freed. The buffer then always becomes inline with capacity 7. _Newsize must stay at or below
	/// 7, since the inline area ends at offset 16.
	/// </summary>
	internal static unsafe void ResizeStringBuffer(Standard.WideStringBuffer* buffer, [MarshalAs(UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		if (_Built && *(uint*)((byte*)buffer + 20) >= 8U)
		{
			char* data = (char*)(*(int*)buffer);
			if (_Newsize > 0U)
			{
				memcpy((void*)buffer, (void*)data, _Newsize << 1);
			}
			delete((void*)data);
		}
		*(int*)((byte*)buffer + 20) = 7;
		*(int*)((byte*)buffer + 16) = (int)_Newsize;
		*(short*)((byte*)Module1.GetStringBufferPointer(buffer) + 2U * _Newsize) = 0;
	}

	internal static unsafe Standard.AllocatorStorage* InitAllocatorStorage(Standard.AllocatorStorage* storage, Standard.WideCharAllocator* _Al)
	{
		return storage;
	}

	internal static unsafe void DisposeAllocatorStorage(Standard.AllocatorStorage* storage)
	{
	}

	[SpecialName]
	internal static unsafe Standard.WideCharAllocator* AssignAllocator(Standard.WideCharAllocator* target, Standard.WideCharAllocator* source)
	{
		return target;
	}

	internal static unsafe uint GetStringSize(Standard.WideStringBuffer* buffer)
	{
		return (uint)(*(int*)((byte*)buffer + 16));
	}

	/// <summary>
	/// Writes only the size and terminator. For example, a size of 3 puts the zero char at byte 6.
	/// The capacity must already cover _Newsize.
	/// </summary>
	internal static unsafe void SetStringSize(Standard.WideStringBuffer* buffer, uint _Newsize)
	{
		*(int*)((byte*)buffer + 16) = (int)_Newsize;
		*(short*)((byte*)Module1.GetStringBufferPointer(buffer) + 2U * _Newsize) = 0;
	}

	internal static unsafe void DeallocateChars(Standard.WideCharAllocator* allocator, char* _Ptr, uint count)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// This limit is one less than the value GetMaxAllocationSize returns.
	/// </summary>
	internal static unsafe uint GetMaxStringLength(Standard.WideStringBuffer* buffer)
	{
		return 2147483646U;
	}

	internal static unsafe char* AllocateChars(Standard.WideCharAllocator* allocator, uint _Count)
	{
		return Module1.AllocateWideChars(_Count, 0);
	}

	internal static unsafe uint GetMaxAllocationSize(Standard.WideCharAllocator* allocator)
	{
		return 2147483647U;
	}

	/// <summary>
	/// Returns the boxed GCHandle struct itself, not the object it points to, or null when no
	/// handle is stored.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe ValueType GetStoredValue()
	{
		if (Module1.storedValueHandle != 0)
		{
			IntPtr handle = new IntPtr(Module1.storedValueHandle);
			return (ValueType)GCHandle.FromIntPtr(handle);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static unsafe void SetStoredValue(object value)
	{
		// The stored handle is cleared before StoreValue records the new value.
		Module1.storedValueHandle = 0;
		Module1.StoreValue(value);
	}
}
