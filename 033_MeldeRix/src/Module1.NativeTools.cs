/*
 * Reads and writes fields of native structures through raw pointers at fixed byte offsets,
 * compares identifiers, and tears down native objects on behalf of managed code. Each accessor
 * treats the struct pointer as a base address and adds a fixed offset to reach an int, float,
 * one-byte bool or embedded block; embedded vectors go through lyl or kzr rather than a direct
 * copy. The Delete* methods share one shape: run a type-specific teardown call, free the memory
 * only when bit 0 of the flag is set, and return the same address. The tool handle helpers keep a
 * GCHandle, stored as a 32-bit int, inside a native slot so native memory can refer to a managed
 * Tool; CreateToolHandle must run on a slot before its target is set or read, and FreeToolHandle
 * ends its life. The visitor methods record which overload was reached by writing a code into the
 * visitor's own memory, which a getter such as GetMoveType reads back later.
 */
using cadcam;
using machsim;
using MATH;
using MeldeRix;
using mwGeoLib;
using Native;
using Standard;
using StockManager;
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// The id sits at offset 4 and is compared as a signed int. The uint argument is cast to int
    /// first, so a t above int.MaxValue wraps to a negative number; for example, t = 4294967295
    /// becomes -1, and every id of 0 or more then counts as greater.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdGreaterThanValue(StockId* a, uint t)
    {
        return *(int*)((IntPtr)a + 4) > (int)t;
    }

    /// <summary>
    /// Returns true when a's id at offset 4 is not above baseID's. For example, 5 against 5 gives
    /// true, and 6 against 5 gives false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdLessOrEqual(StockId* a, StockId* baseID)
    {
        int num;
        // num is 0 only when a is strictly greater, so equal ids fall into the true branch.
        if (*(int*)((IntPtr)a + 4) > *(int*)((IntPtr)baseID + 4))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    /// <summary>
    /// This int overload compares without any cast; the uint overload below wraps large values to
    /// negative before comparing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdLessOrEqualValue(StockId* a, int id)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) > id)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    /// <summary>
    /// With t = 3000000000 the cast yields a negative int, so any id of 0 or more is greater and
    /// the result is false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdLessOrEqualValue(StockId* a, uint t)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) > (int)t)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    /// <summary>
    /// Returns false only when a's id is strictly lower than baseID's. For example, 3 against 7
    /// gives false, and 7 against 7 gives true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdGreaterOrEqual(StockId* a, StockId* baseID)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) < *(int*)((IntPtr)baseID + 4))
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdGreaterOrEqualValue(StockId* a, int id)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) < id)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    /// <summary>
    /// The uint argument goes through the same signed cast as in SmIdGreaterThanValue, so values
    /// above int.MaxValue compare as negative.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmIdGreaterOrEqualValue(StockId* a, uint t)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) < (int)t)
        {
            num = 0;
        }
        else
        {
            num = 1;
        }
        return num != 0;
    }

    /// <summary>
    /// Two ids are equal only when the ints at offsets 4, 8 and 12 all match; offset 0 takes no
    /// part. The &amp;&amp; chain stops at the first field that differs.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool SmObjectIdEquals(smObjectID* a, smObjectID* baseID)
    {
        int num;
        if (*(int*)((IntPtr)a + 4) == *(int*)((IntPtr)baseID + 4) && *(int*)((IntPtr)a + 8) == *(int*)((IntPtr)baseID + 8) && *(int*)((IntPtr)a + 12) == *(int*)((IntPtr)baseID + 12))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num != 0;
    }

    /// <summary>
    /// Negative times are clamped to zero before they are stored. For example, -2.5 stores 0 and
    /// 3.0 stores 3.0. A NaN argument also stores 0, because NaN &gt;= 0f is false.
    /// </summary>
    internal static unsafe void SetSyncTime(smSynchronousPosition* a, float time)
    {
        float num;
        if (time >= 0f)
        {
            num = time;
        }
        else
        {
            num = 0f;
        }
        *(float*)((IntPtr)a + 4) = num;
    }

    /// <summary>
    /// Reads the float at offset 4 that SetSyncTime writes.
    /// </summary>
    internal static unsafe float GetSyncTime(smSynchronousPosition* a)
    {
        return *(float*)((IntPtr)a + 4);
    }

    /// <summary>
    /// Uses the same clamping and writes the same offset-4 float as SetSyncTime, so the last of the
    /// two setters to run decides what GetSyncTime and GetSyncPosition both return.
    /// </summary>
    internal static unsafe void SetSyncPosition(smSynchronousPosition* a, float time)
    {
        float num;
        if (time >= 0f)
        {
            num = time;
        }
        else
        {
            num = 0f;
        }
        *(float*)((IntPtr)a + 4) = num;
    }

    internal static unsafe float GetSyncPosition(smSynchronousPosition* a)
    {
        return *(float*)((IntPtr)a + 4);
    }

    /// <summary>
    /// The save flag is the single byte at offset 8. The enabled flag sits at 9, the sync flag at
    /// 10, and the embedded data begins at 12.
    /// </summary>
    internal static unsafe void SetSaveFlag(smSynchronousPosition* a, [MarshalAs(UnmanagedType.U1)] bool bSave)
    {
        *(bool*)((IntPtr)a + 8) = bSave;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSaveFlag(smSynchronousPosition* a)
    {
        return *(bool*)((IntPtr)a + 8);
    }

    internal static unsafe void SetEnabled(smSynchronousPosition* a, [MarshalAs(UnmanagedType.U1)] bool bEnable)
    {
        *(bool*)((IntPtr)a + 9) = bEnable;
    }

    /// <summary>
    /// Returns the address of the block embedded at offset 12 rather than a copy, so writes through
    /// the result change a itself. ReleaseSyncData hands this same address to spy.
    /// </summary>
    internal static unsafe bxp* GetSyncData(smSynchronousPosition* a)
    {
        return (bxp*)((IntPtr)a + 12);
    }

    internal static unsafe void SetSyncFlag(smSynchronousPosition* a, [MarshalAs(UnmanagedType.U1)] bool val)
    {
        *(bool*)((IntPtr)a + 10) = val;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetSyncFlag(smSynchronousPosition* a)
    {
        return *(bool*)((IntPtr)a + 10);
    }

    /// <summary>
    /// Passes the embedded block at offset 12 to spy; the struct's own memory is not freed here.
    /// </summary>
    internal static unsafe void ReleaseSyncData(smSynchronousPosition* a)
    {
        spy((bxp*)((IntPtr)a + 12));
    }

    /// <summary>
    /// Colors match only when all four floats at offsets 4, 8, 12 and 16 are equal. Float == treats
    /// 0.0 and -0.0 as equal, and a NaN in any channel makes the result false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool ColorEquals(smColor* a, smColor* color)
    {
        int num;
        if (*(float*)((IntPtr)a + 4) == *(float*)((IntPtr)color + 4) && *(float*)((IntPtr)a + 8) == *(float*)((IntPtr)color + 8) && *(float*)((IntPtr)a + 12) == *(float*)((IntPtr)color + 12) && *(float*)((IntPtr)a + 16) == *(float*)((IntPtr)color + 16))
        {
            num = 1;
        }
        else
        {
            num = 0;
        }
        return num != 0;
    }

    /// <summary>
    /// Passes the caller's buffer b and the embedded position at offset 4 to lyl, then returns b so
    /// the call can sit inside an expression. The caller owns b and must supply valid storage.
    /// </summary>
    internal static unsafe VectorHg* GetFramePosition(smFrameDef* a, VectorHg* b)
    {
        lyl(b, (VectorHg*)((IntPtr)a + 4));
        return b;
    }

    /// <summary>
    /// kzr receives the embedded field first and val second, the reverse of the argument order the
    /// getter uses with lyl.
    /// </summary>
    internal static unsafe void SetFramePosition(smFrameDef* a, VectorHg* val)
    {
        kzr((VectorHg*)((IntPtr)a + 4), val);
    }

    /// <summary>
    /// The orientation is embedded at offset 32, after the position that starts at 4; it is read
    /// through lyl into b, like the position.
    /// </summary>
    internal static unsafe VectorHg* GetFrameOrientation(smFrameDef* a, VectorHg* b)
    {
        lyl(b, (VectorHg*)((IntPtr)a + 32));
        return b;
    }

    internal static unsafe void SetFrameOrientation(smFrameDef* a, VectorHg* val)
    {
        kzr((VectorHg*)((IntPtr)a + 32), val);
    }

    /// <summary>
    /// The layout of smMoveDef is: feed float at 4, rapid byte at 8, jump byte at 9, first value at
    /// 12, second value at 16, and spindle mode int at 20.
    /// </summary>
    internal static unsafe void SetIsRapid(smMoveDef* a, [MarshalAs(UnmanagedType.U1)] bool bIsRapid)
    {
        *(bool*)((IntPtr)a + 8) = bIsRapid;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsRapid(smMoveDef* a)
    {
        return *(bool*)((IntPtr)a + 8);
    }

    internal static unsafe void SetIsJump(smMoveDef* a, [MarshalAs(UnmanagedType.U1)] bool bIsJump)
    {
        *(bool*)((IntPtr)a + 9) = bIsJump;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsJump(smMoveDef* a)
    {
        return *(bool*)((IntPtr)a + 9);
    }

    internal static unsafe void SetFeed(smMoveDef* a, float fFeed)
    {
        *(float*)((IntPtr)a + 4) = fFeed;
    }

    internal static unsafe float GetFeed(smMoveDef* a)
    {
        return *(float*)((IntPtr)a + 4);
    }

    internal static unsafe float GetMoveFirstValue(smMoveDef* a)
    {
        return *(float*)((IntPtr)a + 12);
    }

    internal static unsafe void SetMoveFirstValue(smMoveDef* a, float val)
    {
        *(float*)((IntPtr)a + 12) = val;
    }

    internal static unsafe float GetMoveSecondValue(smMoveDef* a)
    {
        return *(float*)((IntPtr)a + 16);
    }

    internal static unsafe void SetMoveSecondValue(smMoveDef* a, float val)
    {
        *(float*)((IntPtr)a + 16) = val;
    }

    /// <summary>
    /// The enum is stored as its underlying int. Casting it back does not check the value, so any
    /// int found at offset 20 comes back as an smTurningSpindleMode.
    /// </summary>
    internal static unsafe void SetTurningSpindleMode(smMoveDef* a, smTurningSpindleMode mode)
    {
        *(int*)((IntPtr)a + 20) = (int)mode;
    }

    internal static unsafe smTurningSpindleMode GetTurningSpindleMode(smMoveDef* a)
    {
        return (smTurningSpindleMode)(*(int*)((IntPtr)a + 20));
    }

    /// <summary>
    /// The spindle speed lives at offset 24 of smMoveDefMill, just past the smMoveDef fields that
    /// end with the int at 20.
    /// </summary>
    internal static unsafe void SetSpindleSpeed(smMoveDefMill* a, float fSpSpeed)
    {
        *(float*)((IntPtr)a + 24) = fSpSpeed;
    }

    internal static unsafe float GetSpindleSpeed(smMoveDefMill* a)
    {
        return *(float*)((IntPtr)a + 24);
    }

    /// <summary>
    /// smWorkpieceParams is read from offset 0, with no leading 4 bytes as in the other structs.
    /// Resolution follows at 4, data model at 8, and the vector at 12.
    /// </summary>
    internal static unsafe smWorkpieceParams.AccuracyLevel GetAccuracyLevel(smWorkpieceParams* a)
    {
        return (smWorkpieceParams.AccuracyLevel)(*(int*)a);
    }

    internal static unsafe void SetAccuracyLevel(smWorkpieceParams* a, smWorkpieceParams.AccuracyLevel val)
    {
        *(int*)a = (int)val;
    }

    internal static unsafe float GetWorkpieceResolution(smWorkpieceParams* a)
    {
        return *(float*)((IntPtr)a + 4);
    }

    internal static unsafe void SetWorkpieceResolution(smWorkpieceParams* a, float val)
    {
        *(float*)((IntPtr)a + 4) = val;
    }

    internal static unsafe smWorkpieceParams.DataModel GetDataModel(smWorkpieceParams* a)
    {
        return (smWorkpieceParams.DataModel)(*(int*)((IntPtr)a + 8));
    }

    internal static unsafe void SetDataModel(smWorkpieceParams* a, smWorkpieceParams.DataModel val)
    {
        *(int*)((IntPtr)a + 8) = (int)val;
    }

    /// <summary>
    /// The workpiece vector is embedded at offset 12 and is filled into b through lyl, like the
    /// frame vectors.
    /// </summary>
    internal static unsafe VectorHg* GetWorkpieceVector(smWorkpieceParams* a, VectorHg* b)
    {
        lyl(b, (VectorHg*)((IntPtr)a + 12));
        return b;
    }

    internal static unsafe void SetWorkpieceVector(smWorkpieceParams* a, VectorHg* val)
    {
        kzr((VectorHg*)((IntPtr)a + 12), val);
    }

    internal static unsafe VectorHg* GetOriginVector(smOrigin* a, VectorHg* b)
    {
        lyl(b, (VectorHg*)((IntPtr)a + 4));
        return b;
    }

    internal static unsafe void SetOriginVector(smOrigin* a, VectorHg* val)
    {
        kzr((VectorHg*)((IntPtr)a + 4), val);
    }

    /// <summary>
    /// The origin vector at offset 4 first goes through qnx. rhr then writes into the caller's b,
    /// and b is returned.
    /// </summary>
    internal static unsafe BoundingDataBd* GetOriginBoundingData(smOrigin* a, BoundingDataBd* b)
    {
        rhr(qnx((VectorHg*)((IntPtr)a + 4)), (BoundingDataBd*)b);
        return b;
    }

    /// <summary>
    /// Uses the same qnx step as GetOriginBoundingData, but hands its result to rhq, whose float is
    /// returned.
    /// </summary>
    internal static unsafe float GetOriginLength(smOrigin* a)
    {
        return rhq(qnx((VectorHg*)((IntPtr)a + 4)));
    }

    /// <summary>
    /// Copies only the int at offset 4 and skips it when both pointers are the same address. It
    /// returns a, so chained assignment works; process, operation and move ids follow the same
    /// pattern.
    /// </summary>
    internal static unsafe smToolID* AssignToolId(smToolID* a, smToolID* b)
    {
        if (a != b)
        {
            *(int*)((IntPtr)a + 4) = *(int*)((IntPtr)b + 4);
        }
        return a;
    }

    internal static unsafe smProcessID* AssignProcessId(smProcessID* a, smProcessID* b)
    {
        if (a != b)
        {
            *(int*)((IntPtr)a + 4) = *(int*)((IntPtr)b + 4);
        }
        return a;
    }

    internal static unsafe smOperationID* AssignOperationId(smOperationID* a, smOperationID* b)
    {
        if (a != b)
        {
            *(int*)((IntPtr)a + 4) = *(int*)((IntPtr)b + 4);
        }
        return a;
    }

    internal static unsafe void DestroyStockManagerInterface(mwStockManagerInterface* a)
    {
    }

    /// <summary>
    /// Reads the 32-bit value at offset 12 of the loader and returns it as the interface pointer.
    /// No object is created or owned here.
    /// </summary>
    internal static unsafe mwStockManagerInterface* GetStockManagerInterface(mwStockManagerLibraryLoader* a)
    {
        return (mwStockManagerInterface*)(*(int*)((IntPtr)a + 12));
    }

    /// <summary>
    /// Computes the address at offset 80 once. It passes that address to sqc, then the same
    /// address, viewed as an OptionSet, to rof, in that order.
    /// </summary>
    internal static unsafe void ReleaseStandardData(bxv* a)
    {
        bxv* ptr = (bxv*)((IntPtr)a + 80);
        sqc(ptr);
        rof((OptionSet*)ptr);
    }

    /// <summary>
    /// Only the mwstring embedded at offset 108 is passed to lyr.
    /// </summary>
    internal static unsafe void DestroyEvent(smEvent* a)
    {
        lyr((mwstring*)((IntPtr)a + 108));
    }

    internal static unsafe smMoveID* AssignMoveId(smMoveID* a, smMoveID* b)
    {
        if (a != b)
        {
            *(int*)((IntPtr)a + 4) = *(int*)((IntPtr)b + 4);
        }
        return a;
    }

    /// <summary>
    /// Both lists are viewed as bxr and handed to ssb with the destination first, and dest is
    /// returned for chaining.
    /// </summary>
    [SpecialName]
    internal static unsafe bxq* AssignStandardListF(bxq* dest, bxq* cpy)
    {
        ssb((bxr*)dest, (bxr*)cpy);
        return dest;
    }

    /// <summary>
    /// The teardown call lbs always runs, but memory is released only when bit 0 of b is set. For
    /// example, b = 0 leaves the memory with its owner, and b = 3 still frees it because only bit 0
    /// is tested. The Delete* methods below repeat this shape with their own teardown call.
    /// </summary>
    internal static unsafe void* DeleteLibraryLoader(mwStockManagerLibraryLoader* a, uint b)
    {
        lbs(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeHolder(NativeHolder* a, uint b)
    {
        stu(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeArbor(NativeArbor* a, uint b)
    {
        sty(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void VisitTool(MeldeRix.ad.__l2.MyToolVisitor* a, mwTool* visitor)
    {
    }

    /// <summary>
    /// Visiting a generic sawing tool raises InteropException, which stops the visit for the
    /// caller.
    /// </summary>
    internal static unsafe void VisitTool(MeldeRix.ad.__l2.MyToolVisitor* a, mwGenericSawingTool* visitor)
    {
        throw new InteropException("Generic Sawing Tool is not supported!");
    }

    /// <summary>
    /// Reads the int at offset 8, converts it with Tool.FromMW, and stores the result as the target
    /// of the handle slot at offset 4. That slot must already hold a handle made by
    /// CreateToolHandle.
    /// </summary>
    internal static unsafe void VisitTool(MeldeRix.ac.__l2.MyToolVisitor* a, mwTool* visitor)
    {
        SetToolHandleTarget((cae*) ((IntPtr)a + 4), Tool.FromMW(*(int*)((IntPtr)a + 8)));
    }

    internal static unsafe void VisitTool(MeldeRix.ac.__l2.MyToolVisitor* a, mwGenericSawingTool* visitor)
    {
        throw new InteropException("Generic Sawing Tool is not supported!");
    }

    internal static unsafe void* DeleteNativeRevolvedTool(NativeRevolvedTool* a, uint b)
    {
        szo(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeTypedRevolvedTool(NativeTypedRevolvedTool* a, uint b)
    {
        szt(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeEndMill(NativeEndMill* a, uint b)
    {
        svj(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeBarrelMill(NativeBarrelMill* a, uint b)
    {
        swy(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeFaceMill(NativeFaceMill* a, uint b)
    {
        svm(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeBoreBar(NativeBoreBar* a, uint b)
    {
        sue(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeBullMill(NativeBullMill* a, uint b)
    {
        sui(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeChamferMill(NativeChamferMill* a, uint b)
    {
        sum(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeContourBore(NativeContourBore* a, uint b)
    {
        suq(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeContourDrill(NativeContourDrill* a, uint b)
    {
        sux(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeConvexTipMill(NativeConvexTipMill* a, uint b)
    {
        sxc(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeCounterSink(NativeCounterSink* a, uint b)
    {
        sut(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeDoveMill(NativeDoveMill* a, uint b)
    {
        svb(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeDrill(NativeDrill* a, uint b)
    {
        svf(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeLollipopMill(NativeLollipopMill* a, uint b)
    {
        svq(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRadiusMill(NativeRadiusMill* a, uint b)
    {
        svu(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeReamer(NativeReamer* a, uint b)
    {
        svy(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeTapRightHand(NativeTapRightHand* a, uint b)
    {
        swu(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeTapLeftHand(NativeTapLeftHand* a, uint b)
    {
        swq(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeSlotMill(NativeSlotMill* a, uint b)
    {
        swb(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeSphereMill(NativeSphereMill* a, uint b)
    {
        swf(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeSpotDrill(NativeSpotDrill* a, uint b)
    {
        swi(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeTaperMill(NativeTaperMill* a, uint b)
    {
        swm(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeWireTool(NativeWireTool* a, uint b)
    {
        sxm(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Both list types are viewed as bjo and passed to tha, the same teardown used by the standard
    /// list destroys and list-node deletes below.
    /// </summary>
    internal static unsafe void DestroyCadcamListA(bzt* a)
    {
        tha((bjo*)a);
    }

    internal static unsafe void DestroyCadcamListB(bzu* a)
    {
        tha((bjo*)a);
    }

    internal static unsafe void* DeleteNativeGenericRevolvedTool(NativeGenericRevolvedTool* a, uint b)
    {
        sxg(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Stores the visitor's address as a 32-bit int at offset 4 of a.
    /// </summary>
    internal static unsafe void SetRevolvedSolidVisitor(MyRevolvedSolidVisitor* a, hy* visitor)
    {
        *(int*)((IntPtr)a + 4) = (int) visitor;
    }

    /// <summary>
    /// The visitor is viewed as aqu and passed to snr.
    /// </summary>
    internal static unsafe void DestroyRevolvedSolidVisitor(MyRevolvedSolidVisitor* a)
    {
        snr((aqu*)a);
    }

    /// <summary>
    /// Both lists are viewed as bzw and passed to stm with the destination first, then dest is
    /// returned; DestroyStandardListA and B both end in tha.
    /// </summary>
    [SpecialName]
    internal static unsafe bzv* AssignStandardListA(bzv* dest, bzv* cpy)
    {
        stm((bzw*)dest, (bzw*)cpy);
        return dest;
    }

    internal static unsafe void DestroyStandardListA(bzv* a)
    {
        tha((bjo*)a);
    }

    internal static unsafe void DestroyStandardListB(bzw* a)
    {
        tha((bjo*)a);
    }

    /// <summary>
    /// The same assignment shape as AssignStandardListA, here through stq on a bzy view.
    /// </summary>
    [SpecialName]
    internal static unsafe bzx* AssignStandardListC(bzx* dest, bzx* cpy)
    {
        stq((bzy*)dest, (bzy*)cpy);
        return dest;
    }

    internal static unsafe void DestroyStandardListC(bzx* a)
    {
        tha((bjo*)a);
    }

    internal static unsafe void DestroyStandardListD(bzy* a)
    {
        tha((bjo*)a);
    }

    internal static unsafe void* DeleteNativeLatheTool(NativeLatheTool* a, uint b)
    {
        sxj(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind1(mg* a, uint b)
    {
        syv(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind2(mh* a, uint b)
    {
        syz(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind3(mi* a, uint b)
    {
        szd(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind4(mj* a, uint b)
    {
        szh(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind5(mk* a, uint b)
    {
        sxq(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolKind6(ml* a, uint b)
    {
        sxu(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Allocates a GCHandle with no target and stores its IntPtr as a 32-bit int at offset 0 of a.
    /// Such a handle roots its target until Free, so every slot created here needs a matching
    /// FreeToolHandle, or the handle and any Tool it targets stay alive.
    /// </summary>
    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe cae* CreateToolHandle(cae* a)
    {
        IntPtr address = (IntPtr)GCHandle.Alloc(null);
        *(int*)a = (int)address;
        return a;
    }

    /// <summary>
    /// Rebuilds the GCHandle from the stored int, frees it, and zeroes the slot so later reads see
    /// 0. Converting IntPtr.Zero back to a GCHandle throws InvalidOperationException, so a second
    /// call on a zeroed slot fails.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeToolHandle(cae* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        ((GCHandle)ptr).Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Replaces only the target; the handle value in the slot stays the same, so native code
    /// holding the slot sees the new Tool. Passing null drops the reference without freeing the
    /// handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe cae* SetToolHandleTarget(cae* a, Tool t)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        GCHandle handle = (GCHandle)ptr;
        handle.Target = t;
        return a;
    }

    [SecuritySafeCritical]
    internal static unsafe MeldeRix.Tool GetToolHandleTarget(cae* a)
    {
        IntPtr ptr = new IntPtr(*(int*)a);
        // This returns null if no target has been set. The cast throws InvalidCastException if the
        // target is not a MeldeRix.Tool.
        return (MeldeRix.Tool)((GCHandle)ptr).Target;
    }

    /// <summary>
    /// The node's payload begins at offset 8 and is torn down through tha before the optional free.
    /// The other *Node deletes below use the same offset.
    /// </summary>
    internal static unsafe void* DeleteStandardListANode(cah._Node* a, uint b)
    {
        tha((bjo*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteStandardListCNode(caj._Node* a, uint b)
    {
        tha((bjo*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The part definition embedded at offset 8 of the node is passed to tbb.
    /// </summary>
    internal static unsafe void* DeletePartDefinitionNode(cap._Node* a, uint b)
    {
        tbb((NativePartDefinition*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The mwstring at offset 0 goes to lyr, the same call DestroyEvent uses at offset 108.
    /// </summary>
    internal static unsafe void* DeleteLostData(mwBILostData* a, uint b)
    {
        lyr((mwstring*)a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Returns the code last written by a VisitMove overload: 1 for mwCNCMove, 2 for mw3axMove, 3
    /// for mw5axMove and 4 for mw6axMove. With no visit yet, it returns whatever int already sits
    /// at offset 4.
    /// </summary>
    internal static unsafe mwMoveTypeVisitor.moveType GetMoveType(MyMoveVisitor* a)
    {
        return (mwMoveTypeVisitor.moveType)(*(int*)((IntPtr)a + 4));
    }

    internal static unsafe void VisitMove(MyMoveVisitor* a, mwCNCMove* mw)
    {
        *(int*)((IntPtr)a + 4) = 1;
    }

    internal static unsafe void VisitMove(MyMoveVisitor* a, mw3axMove* mw)
    {
        *(int*)((IntPtr)a + 4) = 2;
    }

    internal static unsafe void VisitMove(MyMoveVisitor* a, mw5axMove* mw)
    {
        *(int*)((IntPtr)a + 4) = 3;
    }

    internal static unsafe void VisitMove(MyMoveVisitor* a, mw6axMove* mw)
    {
        *(int*)((IntPtr)a + 4) = 4;
    }

    /// <summary>
    /// The base overload writes nothing, so the byte at offset 4 keeps its previous value. The
    /// polyline overload writes 1 and the helix overload writes 0.
    /// </summary>
    internal static unsafe void VisitSectionFit(MySectionFitVisitor* a, mwTPSectionFit* tps)
    {
    }

    internal static unsafe void VisitSectionFit(MySectionFitVisitor* a, mwTPPolyLineFit* polyLineFit)
    {
        *(sbyte*)((IntPtr)a + 4) = 1;
    }

    internal static unsafe void VisitSectionFit(MySectionFitVisitor* a, mwTPHelixFit* helixFit)
    {
        *(sbyte*)((IntPtr)a + 4) = 0;
    }

    /// <summary>
    /// The base section overload also leaves offset 4 unchanged; a contour writes 0 and a link
    /// writes 1.
    /// </summary>
    internal static unsafe void VisitSection(MySectionVisitor* a, mwTPSection* tps)
    {
    }

    internal static unsafe void VisitSection(MySectionVisitor* a, mwTPContour* contour)
    {
        *(sbyte*)((IntPtr)a + 4) = 0;
    }

    internal static unsafe void VisitSection(MySectionVisitor* a, mwTPLink* link)
    {
        *(sbyte*)((IntPtr)a + 4) = 1;
    }

    /// <summary>
    /// spf is also the teardown used by DestroyMarkerKeyWrapper and ReleaseLastCalculated.
    /// </summary>
    internal static unsafe void* DeleteMarkerKey(ot* a, uint b)
    {
        spf(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordA(ou* a, uint b)
    {
        tnh(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordB(ov* a, uint b)
    {
        tmw(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordC(ow* a, uint b)
    {
        tmm(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteHelixFitInfoGetter(mwHelixFitInfoGetter* a, uint b)
    {
        sle(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The visitor is viewed as mwCNCMoveVisitor and passed to tma, as DestroyMoveGrabber does.
    /// </summary>
    internal static unsafe void DestroyMoveVisitor(MyMoveVisitor* a)
    {
        tma((mwCNCMoveVisitor*)a);
    }

    internal static unsafe void* DeleteNativeRecordD(oz* a, uint b)
    {
        rrq(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Runs mfn on three slots 24 bytes apart, at offsets 0, 24 and 48, and returns addr for use as
    /// a constructor-like initializer.
    /// </summary>
    internal static unsafe HelixParams* InitHelixParams(HelixParams* addr)
    {
        mfn((BoundingPointBb*)addr);
        mfn((BoundingPointBb*)((IntPtr)addr + 24));
        mfn((BoundingPointBb*)((IntPtr)addr + 48));
        return addr;
    }

    /// <summary>
    /// Only the slot at offset 8 is initialized through mfn.
    /// </summary>
    internal static unsafe MachParams* InitMachParams(MachParams* addr)
    {
        mfn((BoundingPointBb*)((IntPtr)addr + 8));
        return addr;
    }

    internal static unsafe void* DeleteNativeRecordE(pa* a, uint b)
    {
        rrr(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordF(pc* a, uint b)
    {
        sph(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordG(pd* a, uint b)
    {
        tko(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordH(pe* a, uint b)
    {
        tkl(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeRecordI(pg* a, uint b)
    {
        spj(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// tjo is also the call DeletePassHandleNode applies to the pass handle embedded in its node.
    /// </summary>
    internal static unsafe void* DeleteNativeTPPassHandle(NativeTPPassHandle* a, uint b)
    {
        tjo(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// Unlike the other list destroys, this one views the list as bom and calls tho.
    /// </summary>
    internal static unsafe void DestroyStandardListE(bgz* a)
    {
        tho((bom*)a);
    }

    internal static unsafe void* DeleteNativeToolPath(NativeToolPath* a, uint b)
    {
        tih(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void DestroyMarkerKeyWrapper(mwMarkerKeyWrapper* a)
    {
        spf((ot*)a);
    }

    /// <summary>
    /// The payload at offset 8 gets the same tjo teardown as a standalone NativeTPPassHandle.
    /// </summary>
    internal static unsafe void* DeletePassHandleNode(auw._Node* a, uint b)
    {
        tjo((NativeTPPassHandle*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// spj matches the teardown used by DeleteNativeRecordI.
    /// </summary>
    internal static unsafe void* DeleteNativeRecordINode(avm._Node* a, uint b)
    {
        spj((pg*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// sph matches the teardown used by DeleteNativeRecordF.
    /// </summary>
    internal static unsafe void* DeleteNativeRecordFNode(avj._Node* a, uint b)
    {
        sph((pc*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The OutlineRecord embedded at offset 8 goes to rrt.
    /// </summary>
    internal static unsafe void* DeleteOutlineRecordNode(avg._Node* a, uint b)
    {
        rrt((OutlineRecord*)((IntPtr)a + 8));
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The handler is viewed as mwUpdateHandler and passed to ubl.
    /// </summary>
    internal static unsafe void DestroyUpdateHandler(UpdateHandler* a)
    {
        ubl((mwUpdateHandler*)a);
    }

    /// <summary>
    /// The flag is the single byte at offset 16.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool GetUpdateHandlerFlag(UpdateHandler* a)
    {
        return *(bool*)((IntPtr)a + 16);
    }

    /// <summary>
    /// Only lastCalculated is passed to spf.
    /// </summary>
    internal static unsafe void ReleaseLastCalculated(UpdateHandler* a, ot* lastCalculated, uint cutNumber)
    {
        spf(lastCalculated);
    }

    /// <summary>
    /// Only the member at offset 4 is passed to six; the report's own memory is not freed here.
    /// </summary>
    internal static unsafe void DestroyCollisionsReport(mwCollisionsReport* a)
    {
        six((kf*)((IntPtr)a + 4));
    }

    internal static unsafe void* DeleteNativeRecordJ(qd* a, uint b)
    {
        ssk(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    internal static unsafe void* DeleteNativeToolPathGraphicHandle(NativeToolPathGraphicHandle* a, uint b)
    {
        rfv(a);
        if ((b & 1u) != 0u)
        {
            delete((void*)a);
        }
        return (void*)a;
    }

    /// <summary>
    /// The grabber goes through the same tma teardown as DestroyMoveVisitor.
    /// </summary>
    internal static unsafe void DestroyMoveGrabber(machsim.NativeToolPathHandle.mwMoveGrabber* a)
    {
        tma((mwCNCMoveVisitor*)a);
    }
}
