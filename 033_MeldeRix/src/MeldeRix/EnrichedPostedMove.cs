/*
 * Wraps a native enriched posted move in a managed, disposable object. Each constructor builds a
 * native posted-move wrapper in freshly allocated memory and stores it in pMove. The wrapper holds
 * one of three things: a copy of a given enriched move, an existing native posted move, or a new
 * default enriched move. The read-only properties all reach the enriched move through that
 * wrapper, and GetMWObject hands the raw pointer to other classes in the namespace.
 */
using System;
using System.Xml.Serialization;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for EnrichedPostedMove.
	/// </summary>
	public partial class EnrichedPostedMove : System.IDisposable
	{
		/// <summary>
		/// Native wrapper built by one of the constructors; it is null when its allocation returned
		/// null.
		/// </summary>
		private unsafe Native.NativePostedMove * pMove;

		unsafe internal EnrichedPostedMove (global::mwEnrichedPostedMove * move)
		{
			// Every allocate-and-construct step follows one pattern. If the construct call throws,
			// the success flag is still false, so the finally block frees the raw block before the
			// exception leaves. If Allocate returned null, the result is set to null and nothing
			// is freed.
			Native.NativePostedMove * wrapperMemory = (Native.NativePostedMove *)NativeApi.Allocate(8u);
			bool wrapperCreated = false;
			Native.NativePostedMove * wrapper ;
			try
			{
				if (wrapperMemory != null)
				{
					// The incoming move is copied into a second block before wrapping, so the
					// wrapper holds that copy and not the caller's move. A null block gives a null
					// copy, which is still passed on to ConstructPostedMove.
					global::mwEnrichedPostedMove * moveMemory = (global::mwEnrichedPostedMove *)NativeApi.Allocate(60u);
					bool creationSuccess = false;
					global::mwEnrichedPostedMove * copiedMove ;
					try
					{
						if (moveMemory != null)
						{
							copiedMove = NativeApi.ConstructEnrichedMove(moveMemory, move);
							creationSuccess = true;
						}
						else
						{
							copiedMove = null;
							creationSuccess = true;
						}
					}
					finally
					{
						if (creationSuccess == false)
						{
							NativeApi.Free(moveMemory);
						}
					}
					// The outer wrapper is constructed only after the inner move step has
					// finished.
					wrapper = NativeApi.ConstructPostedMove(wrapperMemory, copiedMove);
					wrapperCreated = true;
				}
				else
				{
					wrapper = null;
					wrapperCreated = true;
				}
			}
			finally
			{
				if (wrapperCreated == false)
				{
					NativeApi.Free(wrapperMemory);
				}
			}
			pMove = wrapper;
		}

		/// <summary>
		/// Wraps an existing native posted move directly; no separate enriched move is allocated
		/// here.
		/// </summary>
		unsafe internal EnrichedPostedMove (Native.NativePostedMove * source)
		{
			Native.NativePostedMove * wrapperMemory = (Native.NativePostedMove *)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.NativePostedMove * wrapper ;
			try
			{
				if (wrapperMemory != null)
				{
					wrapper = NativeApi.ConstructPostedMove(wrapperMemory, source);
					creationSuccess = true;
				}
				else
				{
					wrapper = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(wrapperMemory);
				}
			}
			pMove = wrapper;
		}

		/// <summary>
		/// Public constructor with the same two-level build as the copying one, except the inner
		/// move comes from the one-argument ConstructEnrichedMove.
		/// </summary>
		unsafe public EnrichedPostedMove ()
		{
			Native.NativePostedMove * wrapperMemory = (Native.NativePostedMove *)NativeApi.Allocate(8u);
			bool wrapperCreated = false;
			Native.NativePostedMove * wrapper ;
			try
			{
				if (wrapperMemory != null)
				{
					global::mwEnrichedPostedMove * moveMemory = (global::mwEnrichedPostedMove *)NativeApi.Allocate(60u);
					bool creationSuccess = false;
					global::mwEnrichedPostedMove * newMove ;
					try
					{
						if (moveMemory != null)
						{
							newMove = NativeApi.ConstructEnrichedMove(moveMemory);
							creationSuccess = true;
						}
						else
						{
							newMove = null;
							creationSuccess = true;
						}
					}
					finally
					{
						if (creationSuccess == false)
						{
							NativeApi.Free(moveMemory);
						}
					}
					wrapper = NativeApi.ConstructPostedMove(wrapperMemory, newMove);
					wrapperCreated = true;
				}
				else
				{
					wrapper = null;
					wrapperCreated = true;
				}
			}
			finally
			{
				if (wrapperCreated == false)
				{
					NativeApi.Free(wrapperMemory);
				}
			}
			pMove = wrapper;
		}

		/// <summary>
		/// Each property below re-reads its value from native memory on every get through
		/// GetEnrichedMove(pMove); nothing is cached on the managed side.
		/// </summary>
		unsafe public System.Boolean IsRapid
		{
			get
			{
				return NativeApi.IsRapid (NativeApi.GetEnrichedMove(pMove));
			}
		}
		unsafe public System.Boolean IsPhantom
		{
			get
			{
				return NativeApi.IsPhantom (NativeApi.GetEnrichedMove(pMove));
			}
		}
		unsafe public System.Double FeedRate
		{
			get
			{
				return NativeApi.GetFeedRate (NativeApi.GetEnrichedMove(pMove));
			}
		}
		unsafe public System.Double SpindleSpeed
		{
			get
			{
				return NativeApi.GetSpindleSpeed (NativeApi.GetEnrichedMove(pMove));
			}
		}
		unsafe public System.Double Time
		{
			get
			{
				return NativeApi.GetTime (NativeApi.GetEnrichedMove(pMove));
			}
		}

		unsafe public PostedMoveType MoveType
		{
			get
			{
				return NativeApi.GetMoveType (NativeApi.GetEnrichedMove(pMove));
			}
		}
		unsafe public System.Int32 AxisCount
		{
			get
			{
				return NativeApi.GetAxisCount(NativeApi.GetEnrichedMove(pMove));
			}
		}

		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Returns the stored pointer as is; callers get no copy.
		/// </summary>
		unsafe internal Native.NativePostedMove * GetMWObject ()
		{
			return pMove;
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
	} // class EnrichedPostedMove
} // namespace MeldeRix
