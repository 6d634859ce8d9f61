/*
 * Enumerates 5-axis posted moves from a MeshCache that the constructor builds from the caller's
 * one with Module1.ses. It takes a begin iterator through Module1.ver and qgh, and an end iterator
 * through ver and qgi. Each iterator lives in its own 8-byte block. The cache, the two iterators
 * and isFirst make up the shared state, and utm runs on either dispose path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace MeldeRix
{
    public partial class Posted5AxMoveIterator : IEnumerator<PostedMove>, IDisposable, IEnumerator
    {
        /// <summary>
        /// Cache built by the constructor. The iterators below point into this one.
        /// </summary>
        private unsafe Native.MeshCache* pList;

        /// <summary>
        /// Initialised with qgh's result for pList.
        /// </summary>
        private unsafe Native.Native5AxBuffer.iterator* it;

        /// <summary>
        /// Initialised with qgi's result for the same cache.
        /// </summary>
        private unsafe Native.Native5AxBuffer.iterator* end;

        private bool isFirst;

        /// <summary>
        /// Returns the same object as the typed Current property.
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
            this.utm();
        }

        /// <summary>
        /// Copies the list into a MeshCache block. The begin and end iterators are taken from the
        /// copy, not from the caller's list.
        /// </summary>
        internal unsafe Posted5AxMoveIterator(Native.MeshCache* list)
        {
            // All three allocations share one pattern. An 8-byte block is filled by a native call,
            // and the block is deleted in finally only when that call throws. A null block means a
            // null pointer and no call.
            Native.MeshCache* listMemory = (Native.MeshCache*)Module1.@new(8u);
            bool listCreated = false;
            Native.MeshCache* listCopy;
            try
            {
                listCopy = listMemory != null ? Module1.ses(listMemory, list) : null;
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
            Native.Native5AxBuffer.iterator* beginMemory = (Native.Native5AxBuffer.iterator*)Module1.@new(8u);
            bool beginCreated = false;
            Native.Native5AxBuffer.iterator* begin;
            try
            {
                // ver reads this.pList, which must already hold the new cache.
                begin = beginMemory != null ? Module1.qgh(Module1.ver(this.pList), beginMemory) : null;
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
            Native.Native5AxBuffer.iterator* endMemory = (Native.Native5AxBuffer.iterator*)Module1.@new(8u);
            bool endCreated = false;
            Native.Native5AxBuffer.iterator* last;
            try
            {
                // Reads the same cache as the begin step, with qgi.
                last = endMemory != null ? Module1.qgi(Module1.ver(this.pList), endMemory) : null;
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
            // Comes after the three pointers are set.
            this.isFirst = true;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // Both branches call utm, directly or through ReleaseOnDispose.
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.utm();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
