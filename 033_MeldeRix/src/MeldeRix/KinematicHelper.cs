/*
 * Wraps native thread-step and kinematic-utility records in disposable managed classes. Each
 * ThreadStep constructor allocates an 8-byte holder with Module1.@new and passes it to
 * Module1.qnq, together with either the given record or a freshly built 64-byte copy of a plain
 * step struct. The pointer that qnq returns is kept in ppThreadStep. GetThreadStepPtr hands out
 * that holder, and GetThreadStep reads the record through it. For each class, Dispose and Destroy
 * route to uxw or uxy, and Dispose() also suppresses finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace MeldeRix
{
    public partial class ThreadStep : IDisposable
	{
		/// <summary>
		/// Holder pointer returned by qnq; it stays null when Module1.@new returns null.
		/// </summary>
		private unsafe Native.DestructibleRecordAbz* ppThreadStep;
		
		internal unsafe ThreadStep(Native.DestructibleRecordAbz* step)
		{
			this.ppThreadStep = (Native.DestructibleRecordAbz*)null;
			Native.DestructibleRecordAbz* holder = ((Native.DestructibleRecordAbz*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAbz* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.qnq(holder, step);
				}
				else
				{
					result = (Native.DestructibleRecordAbz*)null;
				}
				// holderBuilt turns true only after qnq returns. If qnq throws, the finally
				// deletes the holder before the exception propagates; on success the holder is
				// kept.
				holderBuilt = true;
			}
			finally
			{
				if (!holderBuilt)
				{
					global::Module1.delete(holder);
				}
			}
			this.ppThreadStep = result;
			return;
		}
		
		internal unsafe ThreadStep(VerifierUtil.mwvThreadStep* step)
		{
			this.ppThreadStep = (Native.DestructibleRecordAbz*)null;
			Native.DestructibleRecordAbz* holder = ((Native.DestructibleRecordAbz*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAbz* result;
			try
			{
				if (holder != null)
				{
					// Builds a private copy of the caller's step in a new 64-byte block: lyl
					// copies the parts at offsets 0 and 28, then the float at offset 56 and the
					// byte at offset 60 are copied directly.
					VerifierUtil.mwvThreadStep* copy = ((VerifierUtil.mwvThreadStep*)global::Module1.@new(64u));
					bool copyBuilt = false;
					try
					{
						if (copy != null)
						{
							byte* target = (byte*)copy;
							byte* origin = (byte*)step;
							global::Module1.lyl((MATH.VectorHg*)target, (MATH.VectorHg*)origin);
							global::Module1.lyl((MATH.VectorHg*)(target + 28), (MATH.VectorHg*)(origin + 28));
							*(float*)(target + 56) = *(float*)(origin + 56);
							*(target + 60) = *(origin + 60);
						}
						copyBuilt = true;
					}
					finally
					{
						// The copy is deleted only if copying threw. Otherwise it goes to qnq and
						// is not released here, and a null allocation reaches qnq as null.
						if (!copyBuilt)
						{
							global::Module1.delete(copy);
						}
					}
					result = global::Module1.qnq(holder, copy);
				}
				else
				{
					result = (Native.DestructibleRecordAbz*)null;
				}
				holderBuilt = true;
			}
			finally
			{
				if (!holderBuilt)
				{
					global::Module1.delete(holder);
				}
			}
			this.ppThreadStep = result;
			return;
		}
		
		private void Destroy()
		{
			this.uxw();
			return;
		}

		internal unsafe Native.DestructibleRecordAbz* GetThreadStepPtr()
		{
			return this.ppThreadStep;
		}

		internal unsafe VerifierUtil.mwvThreadStep* GetThreadStep()
		{
			return global::Module1.qns(this.ppThreadStep);
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches call uxw. On the finalizer path (disposing false) the call sits in a
			// finally block, which a thread abort on the .NET Framework cannot interrupt.
			if (disposing)
			{
				this.uxw();
			}
			else
			{
				try
				{
				}
				finally
				{
					this.uxw();
				}
			}
			return;
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			return;
		}
	}

	public partial class KinematicHelper : IDisposable
	{
		private unsafe Native.DestructibleRecordAca* ppUtilsPtr;
		
		private void Destroy()
		{
			this.uxy();
			return;
		}

		/// <summary>
		/// Reads the utilities record through the holder with qnv, using whatever ppUtilsPtr holds
		/// at the time of the call.
		/// </summary>
		private unsafe VerifierUtil.mwvKinematicUtils* GetUtils()
		{
			return global::Module1.qnv(this.ppUtilsPtr);
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.uxy();
			}
			else
			{
				try
				{
				}
				finally
				{
					this.uxy();
				}
			}
			return;
		}
		
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
			return;
		}
	}
}
