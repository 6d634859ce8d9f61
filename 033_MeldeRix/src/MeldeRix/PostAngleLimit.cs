using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for PostAngleLimit.
	/// </summary>
	[Serializable]
	public partial class PostAngleLimit : System.Runtime.Serialization.ISerializable, System.IDisposable
	{
		/// <summary>
		/// Both angle-limit getters read through this pointer, so they must not be called after
		/// disposal.
		/// </summary>
		private unsafe post.mw5axControlDef * pControlDef;

		unsafe public PostAngleLimitType AngleLimitForFirstRotaryAxis
		{
			get
			{
				return NativeApi.GetFirstRotaryAngleLimit (pControlDef);
			}
		}
		unsafe public PostAngleLimitType AngleLimitForSecondRotaryAxis
		{
			get
			{
				return NativeApi.GetSecondRotaryAngleLimit (pControlDef);
			}
		}

		/// <summary>
		/// Frees the control definition with no destructor call, then nulls the pointer, so a
		/// repeated call passes null to Free.
		/// </summary>
		unsafe private void Destroy ()
		{
			NativeApi.Free(pControlDef);
			pControlDef = null;
		}

		unsafe private void ReleaseUnmanaged ()
		{
			NativeApi.Free(pControlDef);
			pControlDef = null;
		}

		/// <summary>
		/// Both branches free the same memory and clear the pointer.
		/// </summary>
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
		unsafe internal post.mw5axControlDef * GetMWObject ()
		{
			return pControlDef;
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
	} // class PostAngleLimit
} // namespace MeldeRix
