using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using cadcam;
using Native;

namespace MeldeRix
{
    // Iterators over the children of a kernel toolpath object. They step kernel iterators, so
    // every step goes to the kernel; a toolpath built in managed code is enumerated from its
    // managed lists instead (see the collections).

    public partial class PassIterator
    {
        public unsafe TPPass Current
        {
            get
            {
                NativeTPPassHandle* handle = global::Module1.PassIteratorGet(it);
                TPPass pass = new TPPass(handle);
                pass.ParentToolPath = parent;
                return pass;
            }
        }

        public unsafe bool MoveNext()
        {
            return global::Module1.PassIteratorMoveNext(it, end);
        }

        public unsafe void Reset()
        {
            global::Module1.PassIteratorReset(toolPath, it);
        }

        unsafe private void ReleaseNative()
        {
            if (null != it)
            {
                KernelObject.Destruct(it);
                Marshal.FreeHGlobal((IntPtr)it);
            }
            it = null;
            if (null != end)
            {
                KernelObject.Destruct(end);
                Marshal.FreeHGlobal((IntPtr)end);
            }
            end = null;
        }
    }

    public partial class SliceIterator
    {
        public unsafe TPSlice Current
        {
            get
            {
                mwTPSlice* source = global::Module1.SliceIteratorGet(it);
                TPSlice slice = new TPSlice(source);
                slice.ParentPass = parent;
                return slice;
            }
        }

        public unsafe bool MoveNext()
        {
            return global::Module1.SliceIteratorMoveNext(it, end);
        }

        public unsafe void Reset()
        {
            global::Module1.SliceIteratorReset(pass, it);
        }

        private unsafe void uri()
        {
            ReleaseIterator(it);
            it = null;
            ReleaseIterator(end);
            end = null;
        }

        internal static unsafe void ReleaseIterator<T>(T* iterator) where T : unmanaged
        {
            if (iterator != null)
            {
                KernelObject.Destruct(iterator);
                global::Module1.delete(iterator);
            }
        }
    }

    public partial class SectionIterator
    {
        internal unsafe SectionIterator(mwTPSlice* slice, TPSlice parent)
        {
            this.slice = slice;
            this.parent = parent;
            it = global::Module1.SectionIteratorBegin(slice);
            end = global::Module1.SectionIteratorEnd(slice);
        }

        public unsafe TPSection Current
        {
            get
            {
                TPSection section = global::Module1.SectionIteratorGet(it, visitor);
                section.ParentSlice = parent;
                return section;
            }
        }

        public unsafe bool MoveNext()
        {
            return global::Module1.SectionIteratorMoveNext(it, end);
        }

        public unsafe void Reset()
        {
            global::Module1.SectionIteratorReset(slice, it);
        }

        private unsafe void ure()
        {
            SliceIterator.ReleaseIterator(it);
            it = null;
            SliceIterator.ReleaseIterator(end);
            end = null;
        }
    }

    public partial class SectionFitIterator
    {
        internal unsafe SectionFitIterator(mwTPSection* section, TPSection parent)
        {
            this.section = section;
            this.parent = parent;
            it = global::Module1.SectionFitIteratorBegin(section);
            end = global::Module1.SectionFitIteratorEnd(section);
        }

        public unsafe TPSectionFit Current
        {
            get
            {
                TPSectionFit fit = global::Module1.SectionFitIteratorGet(it, visitor);
                fit.ParentSection = parent;
                return fit;
            }
        }

        public unsafe bool MoveNext()
        {
            return global::Module1.SectionFitIteratorMoveNext(it, end);
        }

        public unsafe void Reset()
        {
            global::Module1.SectionFitIteratorReset(section, it);
        }

        private unsafe void uqw()
        {
            SliceIterator.ReleaseIterator(it);
            it = null;
            SliceIterator.ReleaseIterator(end);
            end = null;
        }
    }

    public partial class CNCMoveIterator
    {
        internal unsafe CNCMoveIterator(mwTPSectionFit* fit, TPSectionFit parent)
        {
            this.fit = fit;
            this.parent = parent;
            it = global::Module1.MoveIteratorBegin(fit);
            end = global::Module1.MoveIteratorEnd(fit);
        }

        public unsafe CNCMove Current
        {
            get
            {
                CNCMove move = global::Module1.MoveIteratorGet(it, visitor);
                move.ParentFit = parent;
                return move;
            }
        }

        public unsafe bool MoveNext()
        {
            return global::Module1.MoveIteratorMoveNext(it, end);
        }

        public unsafe void Reset()
        {
            global::Module1.MoveIteratorReset(fit, it);
        }

        private unsafe void uqm()
        {
            SliceIterator.ReleaseIterator(it);
            it = null;
            SliceIterator.ReleaseIterator(end);
            end = null;
        }
    }
}
