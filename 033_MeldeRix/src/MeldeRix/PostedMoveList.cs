/*
 * Holds a list of posted moves backed by one of four native list kinds, chosen by PostType. The
 * type field decides which of the four list pointers is live; the other three stay null. Internal
 * constructors wrap an existing native list by copying it into a new wrapper. The PostType
 * constructor builds an empty list with its own allocator and buffer. The copy constructor builds
 * such an empty list, then adds a rewrapped copy of every move from the source. Count dispatches
 * on type, the accessors hand out the raw pointers, and CleanUp tears the lists down before the
 * allocator.
 */
using System;
using System.Xml.Serialization;
using System.Collections;


namespace MeldeRix 
{
	/// <summary>
	/// Summary description for PostedMoveList.
	/// </summary>
	public partial class PostedMoveList : System.Collections.Generic.IEnumerable<PostedMove>, System.IDisposable
	{

		/// <summary>
		/// The constructors only ever set the pointer that matches type; the other three remain
		/// null.
		/// </summary>
		private unsafe Native.Native3AxMoveList * pList3Ax;
		private unsafe Native.EdgeBuffer * pList4Ax;
		private unsafe Native.MeshCache * pList5Ax;
		private unsafe Native.FaceList * pList6Ax;
		/// <summary>
		/// Allocator created by the PostType and copy constructors and handed to the native buffer;
		/// it is null for lists built by the internal constructors.
		/// </summary>
		private unsafe Native.mwMemoryMultiAllocator * pAllocator;
		/// <summary>
		/// Selects the live list pointer; Count reads it on every call.
		/// </summary>
		private PostType type;

		/// <summary>
		/// The number of items in the list, read only
		/// </summary>
		public virtual unsafe int Count
		{
			get
			{
				// Each case unwraps the inner list of its own kind and asks for its count; for
				// example, a Post4Ax list reads pList4Ax through GetInner4AxList. A type outside
				// the four cases throws InteropException rather than returning zero.
				switch (type)
				{
				case PostType.Post3Ax:
					return NativeApi.GetCount3Ax(NativeApi.GetInner3AxList(pList3Ax));
				case PostType.Post4Ax:
					return NativeApi.GetCount4Ax(NativeApi.GetInner4AxList(pList4Ax));
				case PostType.Post5Ax:
					return NativeApi.GetCount5Ax(NativeApi.GetInner5AxList(pList5Ax));
				case PostType.Post6Ax:
					return NativeApi.GetCount6Ax(NativeApi.GetInner6AxList(pList6Ax));
				default:
					throw new InteropException("Unknown Post Type!");
				}
			}
		}

			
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
		/// Returns the type of the list
		/// </summary>
		public PostType Type
		{
			get
			{
				return type;
			}
		}

		/// <summary>
		/// The internal constructors share one shape: clear all pointers, copy source into a newly
		/// allocated wrapper of the same native kind, store it in the matching field and set type.
		/// If Construct6AxList throws, the finally frees the raw block. If Allocate returned null,
		/// pList6Ax ends up null while type is still Post6Ax.
		/// </summary>
		unsafe internal PostedMoveList (Native.FaceList* source)
		{
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;

			Native.FaceList* allocated = (Native.FaceList*)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.FaceList* pList6 ;
			try
			{
				if (allocated != null)
				{
					pList6 = NativeApi.Construct6AxList(allocated, source);
					creationSuccess = true;
				}
				else
				{
					pList6 = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(allocated);
				}
			}
			
			pList6Ax = pList6;
			type = PostType.Post6Ax;
		}
		/// <summary>
		/// Same as the FaceList constructor, for the MeshCache kind and Post5Ax.
		/// </summary>
		unsafe internal PostedMoveList (Native.MeshCache* source)
		{
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;

			Native.MeshCache* allocated = (Native.MeshCache*)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.MeshCache* pList5 ;
			try
			{
				if (allocated != null)
				{
					pList5 = NativeApi.Construct5AxList(allocated, source);
					creationSuccess = true;
				}
				else
				{
					pList5 = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(allocated);
				}
			}
			
			pList5Ax = pList5;
			type = PostType.Post5Ax;
		}
		/// <summary>
		/// Same pattern for EdgeBuffer, giving a Post4Ax list.
		/// </summary>
		unsafe internal PostedMoveList (Native.EdgeBuffer* source)
		{
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;

			Native.EdgeBuffer* allocated = (Native.EdgeBuffer*)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.EdgeBuffer* pList4 ;
			try
			{
				if (allocated != null)
				{
					pList4 = NativeApi.Construct4AxList(allocated, source);
					creationSuccess = true;
				}
				else
				{
					pList4 = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(allocated);
				}
			}
			
			pList4Ax = pList4;
			type = PostType.Post4Ax;
		}
		/// <summary>
		/// Same pattern for Native3AxMoveList, giving a Post3Ax list.
		/// </summary>
		unsafe internal PostedMoveList (Native.Native3AxMoveList* source)
		{
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;

			Native.Native3AxMoveList* allocated = (Native.Native3AxMoveList*)NativeApi.Allocate(8u);
			bool creationSuccess = false;
			Native.Native3AxMoveList* pList3 ;
			try
			{
				if (allocated != null)
				{
					pList3 = NativeApi.Construct3AxList(allocated, source);
					creationSuccess = true;
				}
				else
				{
					pList3 = null;
					creationSuccess = true;
				}
			}
			finally
			{
				if (creationSuccess == false)
				{
					NativeApi.Free(allocated);
				}
			}
			
			pList3Ax = pList3;
			type = PostType.Post3Ax;
		}

		/// <summary>
		/// Copy Constructor
		/// </summary>
		/// <param name="toCopy">The list to copy.</param>
		unsafe public PostedMoveList (PostedMoveList toCopy)
		{
			// type is copied first because the switch below picks its branch from it. Init then
			// clears all five pointers, so the kinds that are not built stay null.
			type = toCopy.type;
			Init ();

			// This list gets a new allocator of its own instead of sharing toCopy's. pAllocator is
			// assigned before the switch because every buffer constructor below takes it.
			Native.mwMemoryMultiAllocator* allocatorMemory = (Native.mwMemoryMultiAllocator*)NativeApi.Allocate(48u);
			bool allocatorCreated = false;
			Native.mwMemoryMultiAllocator* allocator;
			try
			{
				if (allocatorMemory != null)
				{
					allocator = NativeApi.ConstructAllocator(allocatorMemory);
					allocatorCreated = true;
				}
				else
				{
					allocator = null;
					allocatorCreated = true;
				}
			}
			finally
			{
				if (allocatorCreated == false)
				{
					NativeApi.Free(allocatorMemory);
				}
			}
			pAllocator = allocator;

			// There is no default case: for a type outside the four, only the allocator is built
			// and every list pointer stays null.
			switch (type)
			{
			case PostType.Post3Ax:
			{
				Native.Native3AxMoveList* listMemory = (Native.Native3AxMoveList*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.Native3AxMoveList* list;
				try
				{
					if (listMemory != null)
					{
						// The buffer is built inside the list step and handed to Construct3AxList;
						// a null buffer block gives a null buffer, which is still passed on.
						Native.Native3AxBuffer* bufferMemory = (Native.Native3AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native3AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								// pAllocator is already set at this point, so the buffer receives
								// the allocator built above; it is null only if that allocation
								// returned null.
								buffer = NativeApi.Construct3AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct3AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList3Ax = list;
				// The foreach casts each element to Posted3AxMove, so an element of another
				// subtype would raise InvalidCastException. Each move is rewrapped from its native
				// object and passed to Add on the new list, and Add is only called after pList3Ax
				// has been stored.
				foreach (Posted3AxMove move in toCopy)
				{
					Add (new Posted3AxMove (move.GetMWObject ()));
				}
				break;
			}

			// Same build as the Post3Ax case, using the 4-axis buffer, the EdgeBuffer list and
			// Posted4AxMove elements.
			case PostType.Post4Ax:
			{
				Native.EdgeBuffer* listMemory = (Native.EdgeBuffer*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.EdgeBuffer* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native4AxBuffer* bufferMemory = (Native.Native4AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native4AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct4AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct4AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList4Ax = list;
				foreach (Posted4AxMove move in toCopy)
				{
					Add (new Posted4AxMove (move.GetMWObject ()));
				}
				break;
			}

			// Same build for the 5-axis kinds, filling pList5Ax and copying Posted5AxMove
			// elements.
			case PostType.Post5Ax:
			{
				Native.MeshCache* listMemory = (Native.MeshCache*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.MeshCache* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native5AxBuffer* bufferMemory = (Native.Native5AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native5AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct5AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct5AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList5Ax = list;
				foreach (Posted5AxMove move in toCopy)
				{
					Add (new Posted5AxMove (move.GetMWObject ()));
				}
				break;
			}

			// Same build for the 6-axis kinds, filling pList6Ax and copying Posted6AxMove
			// elements.
			case PostType.Post6Ax:
			{
				Native.FaceList* listMemory = (Native.FaceList*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.FaceList* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native6AxBuffer* bufferMemory = (Native.Native6AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native6AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct6AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct6AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList6Ax = list;
				foreach (Posted6AxMove move in toCopy)
				{
					Add (new Posted6AxMove (move.GetMWObject ()));
				}
				break;
			}

			}
		}

		/// <summary>
		/// Post Move List Constructor- creates an empty list of type.
		/// </summary>
		/// <param name="type">The type of postedmove list to create.</param>
		unsafe public PostedMoveList (PostType type)
		{
			// this.type is needed because the parameter has the same name; it is set first because
			// the switch reads the field.
			this.type = type;
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;

			// Same allocator step as in the copy constructor; the list built below starts empty.
			Native.mwMemoryMultiAllocator* allocatorMemory = (Native.mwMemoryMultiAllocator*)NativeApi.Allocate(48u);
			bool allocatorCreated = false;
			Native.mwMemoryMultiAllocator* allocator;
			try
			{
				if (allocatorMemory != null)
				{
					allocator = NativeApi.ConstructAllocator(allocatorMemory);
					allocatorCreated = true;
				}
				else
				{
					allocator = null;
					allocatorCreated = true;
				}
			}
			finally
			{
				if (allocatorCreated == false)
				{
					NativeApi.Free(allocatorMemory);
				}
			}
			pAllocator = allocator;

			// These are the copy constructor's four branches without the copy loop. A type outside
			// them leaves all list pointers null, and Count then throws.
			switch (this.type)
			{
			case PostType.Post3Ax:
			{
				Native.Native3AxMoveList* listMemory = (Native.Native3AxMoveList*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.Native3AxMoveList* list;
				try
				{
					if (listMemory != null)
					{
						// If Construct3AxBuffer throws, the inner finally frees only bufferMemory.
						// The outer finally then frees listMemory, because listCreated is still
						// false.
						Native.Native3AxBuffer* bufferMemory = (Native.Native3AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native3AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct3AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct3AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList3Ax = list;
				break;
			}

			case PostType.Post4Ax:
			{
				Native.EdgeBuffer* listMemory = (Native.EdgeBuffer*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.EdgeBuffer* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native4AxBuffer* bufferMemory = (Native.Native4AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native4AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct4AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct4AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList4Ax = list;
				break;
			}

			case PostType.Post5Ax:
			{
				Native.MeshCache* listMemory = (Native.MeshCache*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.MeshCache* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native5AxBuffer* bufferMemory = (Native.Native5AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native5AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct5AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct5AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList5Ax = list;
				break;
			}

			case PostType.Post6Ax:
			{
				Native.FaceList* listMemory = (Native.FaceList*)NativeApi.Allocate(8u);
				bool listCreated = false;
				Native.FaceList* list;
				try
				{
					if (listMemory != null)
					{
						Native.Native6AxBuffer* bufferMemory = (Native.Native6AxBuffer*)NativeApi.Allocate(20u);
						bool bufferCreated = false;
						Native.Native6AxBuffer* buffer;
						try
						{
							if (bufferMemory != null)
							{
								buffer = NativeApi.Construct6AxBuffer(bufferMemory, pAllocator);
								bufferCreated = true;
							}
							else
							{
								buffer = null;
								bufferCreated = true;
							}
						}
						finally
						{
							if (bufferCreated == false)
							{
								NativeApi.Free(bufferMemory);
							}
						}
						list = NativeApi.Construct6AxList(listMemory, buffer);
						listCreated = true;
					}
					else
					{
						list = null;
						listCreated = true;
					}
				}
				finally
				{
					if (listCreated == false)
					{
						NativeApi.Free(listMemory);
					}
				}
				pList6Ax = list;
				break;
			}
			}
		}


		private void Destroy()
		{
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Returns the Enumerator of the list as a System.Collections.IEnumerator
		/// </summary>
		/// <returns>The Enumerator</returns>
		public virtual System.Collections.IEnumerator GetEnumerator2()
		{
			// Returns the generic enumerator as a non-generic one; the explicit
			// IEnumerable.GetEnumerator below routes through this method.
			return GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator2();
		}

		/// <summary>
		/// Each of the four accessors returns its pointer as is; the pointer is null unless type
		/// selects that kind.
		/// </summary>
		unsafe internal Native.Native3AxMoveList* Get3AxList ()
		{
			return pList3Ax;
		}

		unsafe internal Native.EdgeBuffer* Get4AxList ()
		{
			return pList4Ax;
		}

		unsafe internal Native.MeshCache* Get5AxList ()
		{
			return pList5Ax;
		}

		unsafe internal Native.FaceList* Get6AxList ()
		{
			return pList6Ax;
		}

		/// <summary>
		/// Clears all five pointers; the copy constructor calls it before allocating, so the fields
		/// of kinds it does not build stay null.
		/// </summary>
		unsafe private void Init ()
		{
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			pAllocator = null;
		}

		unsafe private void CleanUp ()
		{
			// Each non-null list is destructed and then its block freed, in 3, 4, 5, 6 order.
			Native.Native3AxMoveList* list3 = pList3Ax;
			if (list3 != null)
			{
				NativeApi.Destruct3AxList(list3);
				NativeApi.Free(list3);
			}
			Native.EdgeBuffer* list4 = pList4Ax;
			if (list4 != null)
			{
				NativeApi.Destruct4AxList(list4);
				NativeApi.Free(list4);
			}
			Native.MeshCache* list5 = pList5Ax;
			if (list5 != null)
			{
				NativeApi.Destruct5AxList(list5);
				NativeApi.Free(list5);
			}
			Native.FaceList* list6 = pList6Ax;
			if (list6 != null)
			{
				NativeApi.Destruct6AxList(list6);
				NativeApi.Free(list6);
			}
			// Nulling the fields afterwards means a second CleanUp finds nothing to release.
			pList3Ax = null;
			pList4Ax = null;
			pList5Ax = null;
			pList6Ax = null;
			// The allocator is torn down after all the lists, because their buffers were
			// constructed with it.
			Native.mwMemoryMultiAllocator* allocator = pAllocator;
			if (allocator != null)
			{
				NativeApi.DestructAllocator(allocator);
				NativeApi.Free(allocator);
			}
			pAllocator = null;
		}

		protected virtual void Dispose (System.Boolean disposing)
		{
			if (disposing)
			{ // called by user
                // Unlike the attribute classes, the user path calls ReleaseUnmanaged directly
                // instead of going through Destroy, so both paths do the same thing.
                ReleaseUnmanaged();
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
	} // class PostedMoveList
} // namespace MeldeRix
