/*
 * Managed, disposable wrappers for five native machine-simulation parameter records: collision
 * detection, ini, proximity detection, startup and tool parameters. Each wrapper keeps one pointer
 * to an 8-byte holder allocated with Module1.@new and filled by a class-specific Module1 function.
 * The holder is filled from an existing record, from a fresh heap copy of a plain parameter
 * struct, or, for tool parameters, from a default-built struct. GetMWObject reads the wrapped
 * struct through the holder, and four of the classes also expose the holder itself through
 * GetMWObjectPtr. DestroyNative and FinalizeNative run the release function, delete the holder and
 * null the field, so a second Dispose finds null and does nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing.Design;

namespace MeldeRix
{
    /// <summary>
    /// Collision-detection wrapper; the only constructor takes an existing record and is internal.
    /// </summary>
    public class MachineSimulationCollisionDetectionParameters : IDisposable
	{
		private unsafe Native.DestructibleRecordAcn* pMachSimCollisionDetectionParameters;
		
		internal unsafe MachineSimulationCollisionDetectionParameters(Native.DestructibleRecordAcn* source)
		{
			this.pMachSimCollisionDetectionParameters = (Native.DestructibleRecordAcn*)null;
			Native.DestructibleRecordAcn* holder = ((Native.DestructibleRecordAcn*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAcn* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.quq(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAcn*)null;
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
			this.pMachSimCollisionDetectionParameters = result;
			return;
		}
		
		/// <summary>
		/// Runs qur on the holder before deleting it, then clears the field. With a null field only
		/// the clearing happens.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAcn* parameters = this.pMachSimCollisionDetectionParameters;
			if (parameters != (Native.DestructibleRecordAcn*)null)
			{
				global::Module1.qur(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimCollisionDetectionParameters = (Native.DestructibleRecordAcn*)null;
			return;
		}
		
		/// <summary>
		/// Same steps as DestroyNative, reached only from the disposing-false branch of Dispose.
		/// </summary>
		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAcn* parameters = this.pMachSimCollisionDetectionParameters;
			if (parameters != (Native.DestructibleRecordAcn*)null)
			{
				global::Module1.qur(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimCollisionDetectionParameters = (Native.DestructibleRecordAcn*)null;
			return;
		}

		/// <summary>
		/// Passes the current holder to qus; after Dispose that holder is null.
		/// </summary>
		internal unsafe mwMachSimCollisionDetectionParameters* GetMWObject()
		{
			return global::Module1.qus(this.pMachSimCollisionDetectionParameters);
		}

		internal unsafe Native.DestructibleRecordAcn* GetMWObjectPtr()
		{
			return this.pMachSimCollisionDetectionParameters;
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

	public class MachineSimulationIniParameters : IDisposable
	{
		private unsafe Native.DestructibleRecordAcz* pMachSimIniParams;
		
		/// <summary>
		/// Makes a private 2160-byte heap copy of source with kcy and wraps that copy with qve, so
		/// the wrapper never points at the caller's struct. copyBuilt guards only the copy step: if
		/// kcy throws, the copy is deleted. Once the copy exists it goes to qve and is not deleted
		/// here, and a null allocation reaches qve as null.
		/// </summary>
		internal unsafe MachineSimulationIniParameters(mwMachSimIniParams* source)
		{
			this.pMachSimIniParams = (Native.DestructibleRecordAcz*)null;
			Native.DestructibleRecordAcz* holder = ((Native.DestructibleRecordAcz*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAcz* result;
			try
			{
				if (holder != null)
				{
					mwMachSimIniParams* copy = ((mwMachSimIniParams*)global::Module1.@new(2160u));
					bool copyBuilt = false;
					mwMachSimIniParams* copied;
					try
					{
						if (copy != null)
						{
							copied = global::Module1.kcy(copy, source);
						}
						else
						{
							copied = null;
						}
						copyBuilt = true;
					}
					finally
					{
						if (!copyBuilt)
						{
							global::Module1.delete(copy);
						}
					}
					result = global::Module1.qve(holder, copied);
				}
				else
				{
					result = (Native.DestructibleRecordAcz*)null;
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
			this.pMachSimIniParams = result;
			return;
		}
		
		/// <summary>
		/// Wraps an existing record directly with qve, making no copy of a plain struct; a throw
		/// from qve deletes the holder.
		/// </summary>
		internal unsafe MachineSimulationIniParameters(Native.DestructibleRecordAcz* source)
		{
			this.pMachSimIniParams = (Native.DestructibleRecordAcz*)null;
			Native.DestructibleRecordAcz* holder = ((Native.DestructibleRecordAcz*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAcz* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.qve(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAcz*)null;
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
			this.pMachSimIniParams = result;
			return;
		}
		
		/// <summary>
		/// Releases through qvf, deletes the holder and nulls the field, so a repeated call skips
		/// the release.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAcz* parameters = this.pMachSimIniParams;
			if (parameters != (Native.DestructibleRecordAcz*)null)
			{
				global::Module1.qvf(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimIniParams = (Native.DestructibleRecordAcz*)null;
			return;
		}
		
		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAcz* parameters = this.pMachSimIniParams;
			if (parameters != (Native.DestructibleRecordAcz*)null)
			{
				global::Module1.qvf(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimIniParams = (Native.DestructibleRecordAcz*)null;
			return;
		}

		/// <summary>
		/// Reads the ini struct through the holder with qvg.
		/// </summary>
		internal unsafe mwMachSimIniParams* GetMWObject()
		{
			return global::Module1.qvg(this.pMachSimIniParams);
		}

		internal unsafe Native.DestructibleRecordAcz* GetMWObjectPtr()
		{
			return this.pMachSimIniParams;
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

	public class MachSimProximityDetectionParameters : IDisposable
	{
		private unsafe Native.DestructibleRecordAda* pMachSimProximityDetectionParameters;
		
		/// <summary>
		/// Wraps an existing proximity record with ret. The holder is deleted if ret throws, and
		/// the field stays null if allocation fails.
		/// </summary>
		internal unsafe MachSimProximityDetectionParameters(Native.DestructibleRecordAda* source)
		{
			this.pMachSimProximityDetectionParameters = (Native.DestructibleRecordAda*)null;
			Native.DestructibleRecordAda* holder = ((Native.DestructibleRecordAda*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAda* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.ret(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAda*)null;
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
			this.pMachSimProximityDetectionParameters = result;
			return;
		}
		
		/// <summary>
		/// Release order is reu, then delete, then clearing the field; a null field skips the first
		/// two steps.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAda* parameters = this.pMachSimProximityDetectionParameters;
			if (parameters != (Native.DestructibleRecordAda*)null)
			{
				global::Module1.reu(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimProximityDetectionParameters = (Native.DestructibleRecordAda*)null;
			return;
		}

		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAda* parameters = this.pMachSimProximityDetectionParameters;
			if (parameters != (Native.DestructibleRecordAda*)null)
			{
				global::Module1.reu(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimProximityDetectionParameters = (Native.DestructibleRecordAda*)null;
			return;
		}

		/// <summary>
		/// Reads the proximity struct through the holder with rev.
		/// </summary>
		internal unsafe mwMachSimProximityDetectionParameters* GetMWObject()
		{
			return global::Module1.rev(this.pMachSimProximityDetectionParameters);
		}

		internal unsafe Native.DestructibleRecordAda* GetMWObjectPtr()
		{
			return this.pMachSimProximityDetectionParameters;
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

	public class MachSimStartupParameters : IDisposable
	{
		private unsafe Native.DestructibleRecordAco* pMachSimStartUpParams;
		
		/// <summary>
		/// Copies source into a new 920-byte block with kcu, then wraps the copy with qrd. A throw
		/// from kcu deletes the copy, and a throw from qrd deletes the holder.
		/// </summary>
		internal unsafe MachSimStartupParameters(mwMachSimStartUpParams* source)
		{
			this.pMachSimStartUpParams = (Native.DestructibleRecordAco*)null;
			Native.DestructibleRecordAco* holder = ((Native.DestructibleRecordAco*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAco* result;
			try
			{
				if (holder != null)
				{
					mwMachSimStartUpParams* copy = ((mwMachSimStartUpParams*)global::Module1.@new(920u));
					bool copyBuilt = false;
					mwMachSimStartUpParams* copied;
					try
					{
						if (copy != null)
						{
							copied = global::Module1.kcu(copy, source);
						}
						else
						{
							copied = null;
						}
						copyBuilt = true;
					}
					finally
					{
						if (!copyBuilt)
						{
							global::Module1.delete(copy);
						}
					}
					result = global::Module1.qrd(holder, copied);
				}
				else
				{
					result = (Native.DestructibleRecordAco*)null;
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
			this.pMachSimStartUpParams = result;
			return;
		}
		
		/// <summary>
		/// Wraps an existing startup record with qrd without copying.
		/// </summary>
		internal unsafe MachSimStartupParameters(Native.DestructibleRecordAco* source)
		{
			this.pMachSimStartUpParams = (Native.DestructibleRecordAco*)null;
			Native.DestructibleRecordAco* holder = ((Native.DestructibleRecordAco*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAco* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.qrd(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAco*)null;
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
			this.pMachSimStartUpParams = result;
			return;
		}
		
		/// <summary>
		/// Releases through qre, deletes the holder and nulls the field.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAco* parameters = this.pMachSimStartUpParams;
			if (parameters != (Native.DestructibleRecordAco*)null)
			{
				global::Module1.qre(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimStartUpParams = (Native.DestructibleRecordAco*)null;
			return;
		}

		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAco* parameters = this.pMachSimStartUpParams;
			if (parameters != (Native.DestructibleRecordAco*)null)
			{
				global::Module1.qre(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimStartUpParams = (Native.DestructibleRecordAco*)null;
			return;
		}

		/// <summary>
		/// Reads the startup struct through the holder with qrf.
		/// </summary>
		internal unsafe mwMachSimStartUpParams* GetMWObject()
		{
			return global::Module1.qrf(this.pMachSimStartUpParams);
		}

		internal unsafe Native.DestructibleRecordAco* GetMWObjectPtr()
		{
			return this.pMachSimStartUpParams;
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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

	public class MachSimToolParams : IDisposable
	{
		private unsafe Native.DestructibleRecordAdb* pMachSimToolParams;
		
		/// <summary>
		/// Copies source into a new 48-byte block with rhf and wraps it with rhb. Only a throw
		/// during rhf deletes the copy, and a null block is passed on as null.
		/// </summary>
		internal unsafe MachSimToolParams(mwMachSimToolParams* source)
		{
			this.pMachSimToolParams = (Native.DestructibleRecordAdb*)null;
			Native.DestructibleRecordAdb* holder = ((Native.DestructibleRecordAdb*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAdb* result;
			try
			{
				if (holder != null)
				{
					mwMachSimToolParams* copy = ((mwMachSimToolParams*)global::Module1.@new(48u));
					bool copyBuilt = false;
					mwMachSimToolParams* copied;
					try
					{
						if (copy != null)
						{
							copied = global::Module1.rhf(copy, source);
						}
						else
						{
							copied = null;
						}
						copyBuilt = true;
					}
					finally
					{
						if (!copyBuilt)
						{
							global::Module1.delete(copy);
						}
					}
					result = global::Module1.rhb(holder, copied);
				}
				else
				{
					result = (Native.DestructibleRecordAdb*)null;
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
			this.pMachSimToolParams = result;
			return;
		}
		
		/// <summary>
		/// Wraps an existing tool record with rhb without copying.
		/// </summary>
		internal unsafe MachSimToolParams(Native.DestructibleRecordAdb* source)
		{
			this.pMachSimToolParams = (Native.DestructibleRecordAdb*)null;
			Native.DestructibleRecordAdb* holder = ((Native.DestructibleRecordAdb*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAdb* result;
			try
			{
				if (holder != null)
				{
					result = global::Module1.rhb(holder, source);
				}
				else
				{
					result = (Native.DestructibleRecordAdb*)null;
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
			this.pMachSimToolParams = result;
			return;
		}
		
		/// <summary>
		/// Public constructor: rhf is called on a new 48-byte block with no source, so the block is
		/// filled without copying a caller's struct, then wrapped with rhb.
		/// </summary>
		public unsafe MachSimToolParams()
		{
			this.pMachSimToolParams = (Native.DestructibleRecordAdb*)null;
			Native.DestructibleRecordAdb* holder = ((Native.DestructibleRecordAdb*)global::Module1.@new(8u));
			bool holderBuilt = false;
			Native.DestructibleRecordAdb* result;
			try
			{
				if (holder != null)
				{
					mwMachSimToolParams* created = ((mwMachSimToolParams*)global::Module1.@new(48u));
					bool createdBuilt = false;
					mwMachSimToolParams* initialized;
					try
					{
						if (created != null)
						{
							initialized = global::Module1.rhf(created);
						}
						else
						{
							initialized = null;
						}
						createdBuilt = true;
					}
					finally
					{
						if (!createdBuilt)
						{
							global::Module1.delete(created);
						}
					}
					result = global::Module1.rhb(holder, initialized);
				}
				else
				{
					result = (Native.DestructibleRecordAdb*)null;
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
			this.pMachSimToolParams = result;
			return;
		}
		
		/// <summary>
		/// Releases through rhc, deletes the holder and nulls the field.
		/// </summary>
		private unsafe void DestroyNative()
		{
			Native.DestructibleRecordAdb* parameters = this.pMachSimToolParams;
			if (parameters != (Native.DestructibleRecordAdb*)null)
			{
				global::Module1.rhc(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimToolParams = (Native.DestructibleRecordAdb*)null;
			return;
		}

		private unsafe void FinalizeNative()
		{
			Native.DestructibleRecordAdb* parameters = this.pMachSimToolParams;
			if (parameters != (Native.DestructibleRecordAdb*)null)
			{
				global::Module1.rhc(parameters);
				global::Module1.delete(parameters);
			}
			this.pMachSimToolParams = (Native.DestructibleRecordAdb*)null;
			return;
		}

		/// <summary>
		/// Reads the tool struct through the holder with rhd. This class has no GetMWObjectPtr.
		/// </summary>
		internal unsafe mwMachSimToolParams* GetMWObject()
		{
			return global::Module1.rhd(this.pMachSimToolParams);
		}
		
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
