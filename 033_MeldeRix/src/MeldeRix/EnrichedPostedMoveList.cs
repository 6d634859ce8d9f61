using System;
using System.Xml.Serialization;
using System.Collections.Generic;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for EnrichedPostedMoveList.
	/// </summary>
	public partial class EnrichedPostedMoveList : System.Collections.Generic.IEnumerable<EnrichedPostedMove>, System.IDisposable
	{
		/// <summary>
		/// Owned native copy of the source enriched list, released on disposal.
		/// </summary>
		private unsafe Native.NativeEnrichedPostedMoveList *pEnrichedPostedTPPtr;

		/// <summary>
		/// Whether the list is read-only, always returns false.
		/// </summary>
		public virtual System.Boolean IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Copies enrichedPostedTP rather than keeping it, so disposing this object frees only the
		/// copy.
		/// </summary>
		unsafe internal EnrichedPostedMoveList (Native.NativeEnrichedPostedMoveList * enrichedPostedTP)
		{
			pEnrichedPostedTPPtr = null;
			Native.NativeEnrichedPostedMoveList * listMemory ;
			listMemory = (Native.NativeEnrichedPostedMoveList *)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.NativeEnrichedPostedMoveList * list ;
			try
			{
				if (listMemory != null)
				{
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
		}

		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Returns an enumerator to access the items in the list
		/// </summary>
		/// <returns>The Enumerator</returns>
		unsafe public virtual System.Collections.Generic.IEnumerator<EnrichedPostedMove> GetEnumerator ()
		{
			// Each enumerator makes its own native copy of the list, so enumeration costs a full
			// list copy and must be disposed to release it.
			return(new EnrichedPostedMoveIterator(pEnrichedPostedTPPtr));
		}

		/// <summary>
		/// Returns the Enumerator of the list as a System.Collections.IEnumeratorreturns
		/// </summary>
		/// <returns>The Enumerator</returns>
		public virtual System.Collections.IEnumerator GetEnumerator2 ()
		{
			return GetEnumerator();
		}

		/// <summary>
		/// The non-generic route goes through GetEnumerator2 and returns the same typed enumerator.
		/// </summary>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		/// <summary>
		/// Returns the raw pointer without transferring ownership.
		/// </summary>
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
	} // class EnrichedPostedMoveList
} // namespace MeldeRix
