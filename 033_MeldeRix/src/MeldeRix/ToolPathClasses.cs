/*
 * Wraps native toolpath and pass objects in managed classes that own unmanaged memory. ToolPath
 * and TPPass allocate a native handle with AllocHGlobal in every constructor, wrapping either a
 * freshly copy-constructed native object or a handle built from another handle. Each then gives
 * its collection a back-reference to itself. PassCollection hands out the toolpath's managed
 * passList enumerator when that list is set, and otherwise a PassIterator over the native
 * begin/end range. GetPasses and GetSlices drain those enumerators into lists, and Dispose frees
 * the native memory through ReleaseNative.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Standard;
using cadcam;
using Native;
using mw;
using geo;
using mwcfg;
namespace MeldeRix
{
	unsafe public partial class TPPass : IDisposable
	{
		/// <summary>
		/// Handle block from AllocHGlobal; GetMWObject dereferences it, so it must stay set for the
		/// wrapper's lifetime.
		/// </summary>
		NativeTPPassHandle* pTPPass = null;
		SliceCollection slices = null;
		ToolPath parentToolPath = null;
		public ToolPath ParentToolPath { get { return parentToolPath; } set { parentToolPath = value; } }
		public SliceCollection Slices { get { return slices; } }

		/// <summary>
		/// Copy-constructs source into new unmanaged memory and builds the handle around that copy,
		/// so the handle refers to the copy and not to the caller's object.
		/// </summary>
		unsafe internal TPPass(cadcam.mwTPPass* source)
		{
			NativeTPPassHandle* handle = (NativeTPPassHandle*)Marshal.AllocHGlobal(sizeof(NativeTPPassHandle));
			try
			{
				cadcam.mwTPPass* copy = (cadcam.mwTPPass*)Marshal.AllocHGlobal(sizeof(cadcam.mwTPPass));
				try
				{
					copy->Construct(source);
				}
				catch
				{
					// Construction threw, so the block holds no object and is freed without a
					// destructor call before the exception is rethrown.
					Marshal.FreeHGlobal((IntPtr)copy);
					throw;
				}
				handle->Construct(copy);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			// Assigned only after every native step succeeded, so pTPPass never points at an
			// unconstructed handle.
			pTPPass = handle;
			slices = new SliceCollection(this);
		}

		/// <summary>
		/// Builds a new handle from an existing handle instead of copying the underlying pass
		/// object.
		/// </summary>
		unsafe internal TPPass(NativeTPPassHandle* source)
		{
			NativeTPPassHandle* handle = (NativeTPPassHandle*)Marshal.AllocHGlobal(sizeof(NativeTPPassHandle));
			try
			{
				handle->Construct(source);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pTPPass = handle;
			slices = new SliceCollection(this);
		}

		public System.Collections.Generic.List<TPSlice> GetSlices()
		{
			// The count only presizes the list, e.g. a count of 3 reserves 3 slots; the list still
			// grows if enumeration yields more.
			System.Collections.Generic.List<TPSlice> sliceList = new System.Collections.Generic.List<TPSlice>((int)GetSlicesCount());
			System.Collections.Generic.IEnumerator<TPSlice> s = slices.GetEnumerator();
			try
			{
				while (s.MoveNext())
				{
					TPSlice slice = s.Current;
					sliceList.Add(slice);
				}
			}
			finally
			{
				// Disposing the enumerator in finally runs even when MoveNext throws partway
				// through.
				if (s != null)
					s.Dispose();
			}
			return sliceList;
		}

		unsafe internal cadcam.mwTPPass* GetMWObject()
		{
			return pTPPass->Get();
		}

		unsafe internal NativeTPPassHandle* GetMWObjectPtr()
		{
			return pTPPass;
		}

		/// <summary>
		/// Lets corrupted-state exceptions raised by native code during release reach managed
		/// handlers on .NET Framework.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Runs whether disposing is true or false.
			this.ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	unsafe public partial class PassIterator : IEnumerator<TPPass>
	{
		cadcam.mwToolPath* toolPath;
		NativePassIterator* it = null;
		NativePassIterator* end = null;
		ToolPath        parent = null;

		System.Object System.Collections.IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}

		unsafe internal PassIterator(cadcam.mwToolPath* toolPath, ToolPath parent)
		{
			this.toolPath = toolPath;
			// Begin and End each write into their own caller-allocated block, and the returned
			// pointers are kept as it and end.
			NativePassIterator* first = (NativePassIterator*)Marshal.AllocHGlobal(sizeof(NativePassIterator));
			try
			{
				it = toolPath->Begin(first);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)first);
				throw;
			}
			NativePassIterator* last = (NativePassIterator*)Marshal.AllocHGlobal(sizeof(NativePassIterator));
			try
			{
				end = toolPath->End(last);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)last);
				throw;
			}
			this.parent = parent;

			// Steps back from the first pass, so the iterator starts one position before it, as
			// IEnumerator requires before the first MoveNext.
			it->Decrement();
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	unsafe public class PassCollection : System.Collections.Generic.IEnumerable<TPPass>
	{
		ToolPath toolPath;

		public virtual System.Collections.Generic.IEnumerator<TPPass> GetEnumerator()
		{
			ToolPath tp = toolPath;
			// A non-null passList wins even when empty; the native toolpath is then not read at
			// all.
			if (tp.passList != null)
				return tp.passList.GetEnumerator();
			return new PassIterator(tp.GetMWToolPath(), tp);
		}

		public virtual System.Collections.IEnumerator GetEnumerator2()
		{
			return GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator2();
		}

		internal PassCollection(ToolPath toolPath)
		{
			this.toolPath = toolPath;
		}
	}

	[Serializable]
	unsafe public partial class ToolPath : System.Runtime.Serialization.ISerializable, IDisposable
	{
		NativeToolPath*   pToolPath = null;
		PassCollection    passes;
		public PassCollection Passes { get { return passes; } }

		private ToolPath(cadcam.mwToolPath* source)
		{
			NativeToolPath* handle = (NativeToolPath*)Marshal.AllocHGlobal(sizeof(NativeToolPath));
			try
			{
				cadcam.mwToolPath* copy = (cadcam.mwToolPath*)Marshal.AllocHGlobal(sizeof(cadcam.mwToolPath));
				try
				{
					copy->Construct(source);
				}
				catch
				{
					Marshal.FreeHGlobal((IntPtr)copy);
					throw;
				}
				handle->Construct(copy);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pToolPath = handle;
			passes = new PassCollection(this);
		}

		internal ToolPath(NativeToolPath* source)
		{
			NativeToolPath* handle = (NativeToolPath*)Marshal.AllocHGlobal(sizeof(NativeToolPath));
			try
			{
				handle->Construct(source);
			}
			catch
			{
				Marshal.FreeHGlobal((IntPtr)handle);
				throw;
			}
			pToolPath = handle;
			passes = new PassCollection(this);
		}

		unsafe private void ReleaseNative()
		{
			// Destructs the handle before freeing its block; resetting the pointer to null makes a
			// second call skip this branch.
			if (null != pToolPath)
			{
				pToolPath->Destruct();
				Marshal.FreeHGlobal((IntPtr)pToolPath);
			}
			pToolPath = null;
			// The collection is disposed only if it implements IDisposable; Passes returns null
			// afterwards.
			if(passes is IDisposable)
				((IDisposable)passes).Dispose();
			passes = null;
		}

		public System.Collections.Generic.List<TPPass> GetPasses()
		{
			System.Collections.Generic.List<TPPass> passList = new System.Collections.Generic.List<TPPass>((int)GetPassesCount());
			System.Collections.Generic.IEnumerator<TPPass> s = passes.GetEnumerator();
			try
			{
				while (s.MoveNext())
				{
					TPPass pass = s.Current;
					passList.Add(pass);
				}
			}
			finally
			{
				if (s != null)
					s.Dispose();
			}
			return passList;
		}

		unsafe internal cadcam.mwToolPath* GetMWToolPath()
		{
			// Dereferences pToolPath, so it must not be called after ReleaseNative has set it to
			// null.
			return pToolPath->Get();
		}

		unsafe internal NativeToolPath* GetMWToolPathPtr()
		{
			return pToolPath;
		}

		/// <summary>
		/// Public entry to the private copying constructor; the result owns its own copy of source.
		/// </summary>
		unsafe internal static ToolPath Copy(cadcam.mwToolPath* source)
		{
			return new ToolPath(source);
		}

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			this.ReleaseNative();
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
