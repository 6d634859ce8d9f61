/*
 * Wraps a native kinematics parameter container in a disposable managed class. One constructor
 * copies a plain container into a new 148-byte block with qmb and wraps it with qmi; the other
 * wraps an existing record with qmi directly. Each allocation is guarded by a built flag, so a
 * throw deletes the block that was just allocated. Dispose releases through qmj, deletes the
 * holder and nulls the field, and GetMWObject reads the container through qmk.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace MeldeRix
{
	public class KinematicsParameterContainer : IDisposable
	{
		private unsafe Native.DestructibleRecordAar* pMxpParamContainer;
		
		internal unsafe KinematicsParameterContainer(mwMxpParamContainer* source)
		{
			this.pMxpParamContainer = (Native.DestructibleRecordAar*)null;
			Native.DestructibleRecordAar* holder = ((Native.DestructibleRecordAar*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAar* result;
			try
			{
				if (holder != null)
				{
					// Private copy so that the wrapper never refers to the caller's container; a
					// null allocation reaches qmi as null.
					mwMxpParamContainer* copy = ((mwMxpParamContainer*)global::Module1.@new(148u));
					bool copyBuilt = false;
					mwMxpParamContainer* copied;
					try
					{
						if (copy != null)
						{
							copied = global::Module1.qmb(copy, source);
						}
						else
						{
							copied = null;
						}
						copyBuilt = true;
					}
					finally
					{
						// Deletes the copy only when qmb threw; after that it is handed to qmi.
						if (!copyBuilt)
						{
							global::Module1.delete(copy);
						}
					}
					result = global::Module1.qmi(holder, copied);
				}
				else
				{
					result = (Native.DestructibleRecordAar*)null;
				}
				holderBuilt = true;
			}
			finally
			{
				// Deletes the holder when qmb's copy step or qmi threw, leaving the field null.
				if (!holderBuilt)
				{
					global::Module1.delete(holder);
				}
			}
			this.pMxpParamContainer = result;
			return;
		}
		
		internal unsafe KinematicsParameterContainer(Native.DestructibleRecordAar* source)
		{
			this.pMxpParamContainer = (Native.DestructibleRecordAar*)null;
			Native.DestructibleRecordAar* holder = ((Native.DestructibleRecordAar*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAar* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.qmi(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAar*)null;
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
			this.pMxpParamContainer = result;
			return;
		}
		
		/// <summary>
		/// A null field skips qmj and delete; clearing the field makes a second call do nothing.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAar* container = this.pMxpParamContainer;
			if (container != (Native.DestructibleRecordAar*)null)
			{
				global::Module1.qmj(container);
				global::Module1.delete(container);
			}
			this.pMxpParamContainer = (Native.DestructibleRecordAar*)null;
			return;
		}

		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAar* container = this.pMxpParamContainer;
			if (container != (Native.DestructibleRecordAar*)null)
			{
				global::Module1.qmj(container);
				global::Module1.delete(container);
			}
			this.pMxpParamContainer = (Native.DestructibleRecordAar*)null;
			return;
		}

		/// <summary>
		/// After Dispose this passes a null holder to qmk.
		/// </summary>
		internal unsafe mwMxpParamContainer* GetMWObject()
		{
			return global::Module1.qmk(this.pMxpParamContainer);
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyNative();
			}
			else
			{
				try
				{
				}
				finally
				{
					this.FinalizeNative();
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
