/*
 * Walks a native enriched posted-move list as an IEnumerator of EnrichedPostedMove. The
 * constructor first takes its own copy of the given native list. It then takes begin and end
 * iterators from that copy's move sequence and marks the position as first. The non-generic
 * Current forwards to the typed Current, and GetMWObject exposes the copied list.
 */
using System;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for EnrichedPostedMoveIterator.
	/// </summary>
	public partial class EnrichedPostedMoveIterator : System.Collections.Generic.IEnumerator<EnrichedPostedMove>
	{
		/// <summary>
		/// Copy of the list passed to the constructor; both iterators below point into this copy.
		/// </summary>
		private unsafe Native.NativeEnrichedPostedMoveList *pEnrichedPostedTPPtr;
		private unsafe Native.NativeEnrichedMoveSequence.iterator *it;
		private unsafe Native.NativeEnrichedMoveSequence.iterator *end;
		/// <summary>
		/// Set true at the end of construction, once both it and end have been built.
		/// </summary>
		private System.Boolean isFirst;

		object System.Collections.IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}
		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		unsafe internal EnrichedPostedMoveIterator (Native.NativeEnrichedPostedMoveList * enrichedPostedTP)
		{
			// The field starts null so that it holds nothing until the copy has been constructed.
			pEnrichedPostedTPPtr = null;

			Native.NativeEnrichedPostedMoveList * listMemory ;
			listMemory = (Native.NativeEnrichedPostedMoveList *)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.NativeEnrichedPostedMoveList * list ;
			try
			{
				if (listMemory != null)
				{
					// If ConstructEnrichedList throws, the finally frees listMemory; if Allocate
					// returned null, list is null and nothing is freed.
					list = NativeApi.ConstructEnrichedList(listMemory, enrichedPostedTP);
					creationSuccess = true;
				}
				else
				{
					list = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(listMemory);
				}
			}
			pEnrichedPostedTPPtr = list;

			Native.NativeEnrichedMoveSequence.iterator * beginMemory ;
			beginMemory = (Native.NativeEnrichedMoveSequence.iterator *)NativeApi.Allocate(8u);
			bool beginCreated = false;
			Native.NativeEnrichedMoveSequence.iterator * begin ;
			try
			{
				if (beginMemory != null)
				{
					// Runs after pEnrichedPostedTPPtr is assigned, so begin and end come from the
					// copy and not from the caller's list.
					begin = NativeApi.GetBegin(NativeApi.GetMoveSequence(pEnrichedPostedTPPtr), beginMemory);
					beginCreated = true;
				}
				else
				{
					begin = null;
					beginCreated = true;
				}
			}
			finally
			{
				if (beginCreated == false)
				{
					NativeApi.Free(beginMemory);
				}
			}
			it = begin;

			Native.NativeEnrichedMoveSequence.iterator * endMemory ;
			endMemory = (Native.NativeEnrichedMoveSequence.iterator *)NativeApi.Allocate(8u);
			bool endCreated = false;
			Native.NativeEnrichedMoveSequence.iterator * last ;
			try
			{
				if (endMemory != null)
				{
					last = NativeApi.GetEnd(NativeApi.GetMoveSequence(pEnrichedPostedTPPtr), endMemory);
					endCreated = true;
				}
				else
				{
					last = null;
					endCreated = true;
				}
			}
			finally
			{
				if (endCreated == false)
				{
					NativeApi.Free(endMemory);
				}
			}
			end = last;
			isFirst = true;
		}

		unsafe internal Native.NativeEnrichedPostedMoveList * GetMWObject ()
		{
			return pEnrichedPostedTPPtr;
		}
		protected virtual void Dispose (System.Boolean disposing)
		{
			if (disposing)
			{ // called by user
                Destroy();
			}
			else
			{ // called by the finalizer
                ReleaseUnmanaged();
			}
		}

		/// <summary>
		/// Dispose() cleans up any unmanaged resources associated with this object
		/// </summary>
		public void Dispose()
		{
			// no need to call super as we're about to clean up everything anyway
			Dispose (true);
			// we already know cleanup, suppress ownFinalizer()
			System.GC.SuppressFinalize (this);
		}
	} // class EnrichedPostedMoveIterator
} // namespace MeldeRix
