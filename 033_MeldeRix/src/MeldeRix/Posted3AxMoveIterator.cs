/*
 * Enumerates 3-axis posted moves from a native list that the constructor rebuilds in a block of
 * its own with Module1.seo. From that list it takes a begin iterator (Module1.vep, then qgb) and
 * an end iterator (vep, then qgc), each in its own 8-byte block. The list, both iterators and
 * isFirst are the state this class keeps between calls. Both dispose paths end in uti.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace MeldeRix
{
    public partial class Posted3AxMoveIterator : IEnumerator<PostedMove>, IDisposable, IEnumerator
    {
        /// <summary>
        /// List built by the constructor. Both it and end were taken from this list, not from the
        /// caller's.
        /// </summary>
        private unsafe Native.Native3AxMoveList* pList;

        /// <summary>
        /// Starts as the iterator qgb returns for pList.
        /// </summary>
        private unsafe Native.Native3AxBuffer.iterator* it;

        /// <summary>
        /// Holds the iterator qgc returns for the same list.
        /// </summary>
        private unsafe Native.Native3AxBuffer.iterator* end;

        private bool isFirst;

        /// <summary>
        /// The non-generic Current returns whatever the typed Current returns.
        /// </summary>
        object System.Collections.IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }

        private void ReleaseOnDispose()
        {
            this.uti();
        }

        /// <summary>
        /// Makes its own copy of the list. The begin and end iterators come from the copy, not
        /// from the caller's list.
        /// </summary>
        internal unsafe Posted3AxMoveIterator(Native.Native3AxMoveList* list)
        {
            // Each of the three allocations follows one pattern. An 8-byte block is filled in
            // place by a native call. The finally block deletes the block only when that call
            // throws. A null block yields a null pointer and skips the call.
            Native.Native3AxMoveList* listMemory = (Native.Native3AxMoveList*)Module1.@new(8u);
            bool listCreated = false;
            Native.Native3AxMoveList* listCopy;
            try
            {
                listCopy = listMemory != null ? Module1.seo(listMemory, list) : null;
                listCreated = true;
            }
            finally
            {
                if (!listCreated)
                {
                    Module1.delete(listMemory);
                }
            }
            this.pList = listCopy;
            Native.Native3AxBuffer.iterator* beginMemory = (Native.Native3AxBuffer.iterator*)Module1.@new(8u);
            bool beginCreated = false;
            Native.Native3AxBuffer.iterator* begin;
            try
            {
                // This must run after pList is assigned, since vep reads this.pList rather than
                // the caller's list.
                begin = beginMemory != null ? Module1.qgb(Module1.vep(this.pList), beginMemory) : null;
                beginCreated = true;
            }
            finally
            {
                if (!beginCreated)
                {
                    Module1.delete(beginMemory);
                }
            }
            this.it = begin;
            Native.Native3AxBuffer.iterator* endMemory = (Native.Native3AxBuffer.iterator*)Module1.@new(8u);
            bool endCreated = false;
            Native.Native3AxBuffer.iterator* last;
            try
            {
                // Reads the same list through vep, this time with qgc.
                last = endMemory != null ? Module1.qgc(Module1.vep(this.pList), endMemory) : null;
                endCreated = true;
            }
            finally
            {
                if (!endCreated)
                {
                    Module1.delete(endMemory);
                }
            }
            this.end = last;
            // Set last, once pList, it and end are all assigned.
            this.isFirst = true;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches reach uti, since ReleaseOnDispose does nothing but call it.
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.uti();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
