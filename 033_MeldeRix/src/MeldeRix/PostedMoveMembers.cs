using System;
using System.Collections.Generic;
using Native;

namespace MeldeRix
{
    // Missing halves of the posted-move wrappers: every value of a posted move lives in the
    // kernel, so the members read it through the kernel entry points; the release members free
    // the native blocks the wrappers own.

    /// <summary>Kind of a posted move (values are the kernel's).</summary>
    public enum PostedMoveType
    {
    }

    /// <summary>Kind of a posted arc move as defined by the selected axis mode (values are the kernel's).</summary>
    public enum PostedArcMoveType
    {
    }

    internal static unsafe class NativeBlock
    {
        /// <summary>Destructs a kernel object the wrapper owns and frees its heap block.</summary>
        internal static void Release<T>(T* block) where T : unmanaged
        {
            if (block != null)
            {
                KernelObject.Destruct(block);
                global::Module1.delete(block);
            }
        }
    }

    public partial class PostedArcMove
    {
        internal unsafe PostedArcMove(post.mwPostedArcMove* source)
        {
            this.pArc = Module1.NewArcMoveEntry(source);
        }

        /// <summary>Angle swept by the arc move, in degrees.</summary>
        public unsafe double SweepAngle
        {
            get
            {
                return Module1.GetArcSweepAngle(Module1.mdr(this.pArc));
            }
        }

        /// <summary>Absolute machine position of the arc centre.</summary>
        public unsafe Vectord AbsoluteCenter
        {
            get
            {
                return Converters.ConvertVector(Module1.GetArcAbsoluteCenter(Module1.mdr(this.pArc)));
            }
        }

        private unsafe void usv()
        {
            NativeBlock.Release(this.pArc);
            this.pArc = null;
        }
    }

    public abstract partial class PostedMove
    {
        /// <summary>Values of the rotary axes of the move (one per rotary axis).</summary>
        public unsafe double[] RotationAxisValues
        {
            get
            {
                return Module1.GetRotationAxisValues(Module1.mdt(this.pMove));
            }
        }

        /// <summary>The arc data of the move; valid when <see cref="IsArcMove"/> is true.</summary>
        public unsafe PostedArcMove GetArcMove()
        {
            return new PostedArcMove(Module1.GetArcMove(Module1.mdt(this.pMove)));
        }

        private unsafe void usy()
        {
            NativeBlock.Release(this.pMove);
            this.pMove = null;
        }
    }

    public partial class Posted3AxMove
    {
        internal unsafe Posted3AxMove(post.mwPosted3axMove* source)
            : base(Module1.NewPostedMoveEntry((post.mwPostedMove*)source))
        {
            this.p3AxMove = Module1.NewPosted3AxEntry(source);
        }

        private unsafe void uta()
        {
            NativeBlock.Release(this.p3AxMove);
            this.p3AxMove = null;
        }
    }

    public partial class Posted4AxMove
    {
        internal unsafe Posted4AxMove(post.mwPosted4axMove* source)
            : base(Module1.NewPostedMoveEntry((post.mwPostedMove*)source))
        {
            this.p4AxMove = Module1.NewPosted4AxEntry(source);
        }

        private unsafe void utc()
        {
            NativeBlock.Release(this.p4AxMove);
            this.p4AxMove = null;
        }
    }

    public partial class Posted5AxMove
    {
        internal unsafe Posted5AxMove(post.mwPosted5axMove* source)
            : base(Module1.NewPostedMoveEntry((post.mwPostedMove*)source))
        {
            this.p5AxMove = Module1.NewPosted5AxEntry(source);
        }

        private unsafe void ute()
        {
            NativeBlock.Release(this.p5AxMove);
            this.p5AxMove = null;
        }
    }

    public partial class Posted6AxMove
    {
        internal unsafe Posted6AxMove(post.mwPosted6axMove* source)
            : base(Module1.NewPostedMoveEntry((post.mwPostedMove*)source))
        {
            this.p6AxMove = Module1.NewPosted6AxEntry(source);
        }

        private unsafe void utg()
        {
            NativeBlock.Release(this.p6AxMove);
            this.p6AxMove = null;
        }
    }

    public partial class PostedMoveList
    {
        public virtual unsafe IEnumerator<PostedMove> GetEnumerator()
        {
            switch (type)
            {
            case PostType.Post3Ax:
                return new Posted3AxMoveIterator(pList3Ax);
            case PostType.Post4Ax:
                return new Posted4AxMoveIterator(pList4Ax);
            case PostType.Post5Ax:
                return new Posted5AxMoveIterator(pList5Ax);
            case PostType.Post6Ax:
                return new Posted6AxMoveIterator(pList6Ax);
            default:
                throw new InteropException("Unknown Post Type!");
            }
        }

        /// <summary>Appends a move of the list's type at the end of the list.</summary>
        public unsafe void Add(PostedMove move)
        {
            switch (type)
            {
            case PostType.Post3Ax:
                NativeApi.Add3AxMove(NativeApi.GetInner3AxList(pList3Ax), ((Posted3AxMove)move).GetMWObject());
                break;
            case PostType.Post4Ax:
                NativeApi.Add4AxMove(NativeApi.GetInner4AxList(pList4Ax), ((Posted4AxMove)move).GetMWObject());
                break;
            case PostType.Post5Ax:
                NativeApi.Add5AxMove(NativeApi.GetInner5AxList(pList5Ax), ((Posted5AxMove)move).GetMWObject());
                break;
            case PostType.Post6Ax:
                NativeApi.Add6AxMove(NativeApi.GetInner6AxList(pList6Ax), ((Posted6AxMove)move).GetMWObject());
                break;
            default:
                throw new InteropException("Unknown Post Type!");
            }
        }

        /// <summary>Removes every move from the list.</summary>
        public unsafe void Clear()
        {
            switch (type)
            {
            case PostType.Post3Ax:
                NativeApi.Clear3Ax(NativeApi.GetInner3AxList(pList3Ax));
                break;
            case PostType.Post4Ax:
                NativeApi.Clear4Ax(NativeApi.GetInner4AxList(pList4Ax));
                break;
            case PostType.Post5Ax:
                NativeApi.Clear5Ax(NativeApi.GetInner5AxList(pList5Ax));
                break;
            case PostType.Post6Ax:
                NativeApi.Clear6Ax(NativeApi.GetInner6AxList(pList6Ax));
                break;
            default:
                throw new InteropException("Unknown Post Type!");
            }
        }

        private void ReleaseUnmanaged()
        {
            CleanUp();
        }
    }

    public partial class Posted3AxMoveIterator
    {
        public unsafe PostedMove Current
        {
            get
            {
                return new Posted3AxMove(Module1.Get3AxMove(this.it));
            }
        }

        public unsafe bool MoveNext()
        {
            // The first call stays on begin; every later call steps forward.
            if (this.isFirst)
                this.isFirst = false;
            else
                Module1.Next3AxMove(this.it);
            return !Module1.Is3AxIteratorAt(this.it, this.end);
        }

        public unsafe void Reset()
        {
            Module1.qgb(Module1.vep(this.pList), this.it);
            this.isFirst = true;
        }

        private unsafe void uti()
        {
            NativeBlock.Release(this.it);
            this.it = null;
            NativeBlock.Release(this.end);
            this.end = null;
            NativeBlock.Release(this.pList);
            this.pList = null;
        }
    }

    public partial class Posted4AxMoveIterator
    {
        public unsafe PostedMove Current
        {
            get
            {
                return new Posted4AxMove(Module1.Get4AxMove(this.it));
            }
        }

        public unsafe bool MoveNext()
        {
            if (this.isFirst)
                this.isFirst = false;
            else
                Module1.Next4AxMove(this.it);
            return !Module1.Is4AxIteratorAt(this.it, this.end);
        }

        public unsafe void Reset()
        {
            Module1.qge(Module1.veq(this.pList), this.it);
            this.isFirst = true;
        }

        private unsafe void utk()
        {
            NativeBlock.Release(this.it);
            this.it = null;
            NativeBlock.Release(this.end);
            this.end = null;
            NativeBlock.Release(this.pList);
            this.pList = null;
        }
    }

    public partial class Posted5AxMoveIterator
    {
        public unsafe PostedMove Current
        {
            get
            {
                return new Posted5AxMove(Module1.Get5AxMove(this.it));
            }
        }

        public unsafe bool MoveNext()
        {
            if (this.isFirst)
                this.isFirst = false;
            else
                Module1.Next5AxMove(this.it);
            return !Module1.Is5AxIteratorAt(this.it, this.end);
        }

        public unsafe void Reset()
        {
            Module1.qgh(Module1.ver(this.pList), this.it);
            this.isFirst = true;
        }

        private unsafe void utm()
        {
            NativeBlock.Release(this.it);
            this.it = null;
            NativeBlock.Release(this.end);
            this.end = null;
            NativeBlock.Release(this.pList);
            this.pList = null;
        }
    }

    public partial class Posted6AxMoveIterator
    {
        public unsafe PostedMove Current
        {
            get
            {
                return new Posted6AxMove(Module1.Get6AxMove(this.it));
            }
        }

        public unsafe bool MoveNext()
        {
            if (this.isFirst)
                this.isFirst = false;
            else
                Module1.Next6AxMove(this.it);
            return !Module1.Is6AxIteratorAt(this.it, this.end);
        }

        public unsafe void Reset()
        {
            Module1.qgk(Module1.ves(this.pList), this.it);
            this.isFirst = true;
        }

        private unsafe void uto()
        {
            NativeBlock.Release(this.it);
            this.it = null;
            NativeBlock.Release(this.end);
            this.end = null;
            NativeBlock.Release(this.pList);
            this.pList = null;
        }
    }

    public partial class EnrichedPostedMove
    {
        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(this.pMove);
            this.pMove = null;
        }
    }

    public partial class EnrichedPostedMoveList
    {
        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(this.pEnrichedPostedTPPtr);
            this.pEnrichedPostedTPPtr = null;
        }
    }

    public partial class EnrichedPostedMoveIterator
    {
        public unsafe EnrichedPostedMove Current
        {
            get
            {
                return new EnrichedPostedMove(NativeApi.GetEnrichedMoveAt(this.it));
            }
        }

        public unsafe bool MoveNext()
        {
            if (this.isFirst)
                this.isFirst = false;
            else
                NativeApi.NextEnrichedMove(this.it);
            return !NativeApi.IsEnrichedIteratorAt(this.it, this.end);
        }

        public unsafe void Reset()
        {
            NativeApi.GetBegin(NativeApi.GetMoveSequence(this.pEnrichedPostedTPPtr), this.it);
            this.isFirst = true;
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(this.it);
            this.it = null;
            NativeBlock.Release(this.end);
            this.end = null;
            NativeBlock.Release(this.pEnrichedPostedTPPtr);
            this.pEnrichedPostedTPPtr = null;
        }
    }
}
