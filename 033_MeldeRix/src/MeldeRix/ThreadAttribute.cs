using System;
using System.Xml.Serialization;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for ThreadAttribute.
	/// </summary>
	public partial class ThreadAttribute : ExtendedMoveAttribute, System.IDisposable
	{
		/// <summary>
		/// Native thread attribute released through ReleaseUnmanaged on both the explicit Dispose
		/// path and the finalizer path.
		/// </summary>
		private unsafe Native.NativeThread * ppThreadAttribute;

		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Explicit disposal goes through Destroy and finalization calls ReleaseUnmanaged directly;
		/// both end identically.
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
	} // class ThreadAttribute
} // namespace MeldeRix
