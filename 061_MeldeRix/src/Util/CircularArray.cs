/*
 * Keeps the most recent items up to a fixed capacity, in insertion order. Once it is full, each
 * Add overwrites the oldest item and advances the start index. Logical index i maps to slot
 * (posOfFirstItem + i) % capacity. Every mutation increments modCount, which enumerators check
 * against their snapshot, and resizing and Remove rebuild the array in logical order starting at
 * slot 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MeldeRix.Util
{
	public class CircularArray<T> : ICollection<T>
	{
		private T[] data;
		private int capacity;
		private int itemCount;
		/// <summary>
		/// Physical slot of the oldest item; it stays 0 until the array is full and Add starts
		/// wrapping.
		/// </summary>
		private int posOfFirstItem; 
		private int modCount;

		public CircularArray(int capacity)
		{
			this.SetInternalArray(new T[capacity]);
		}

		public int Capacity
		{
			get { return capacity; }

			set
			{
				// Shrinking below the item count would drop items, so it is rejected; the copy
				// keeps logical order and itemCount is unchanged.
				if (value < Count)
				{
					throw new ArgumentOutOfRangeException();
				}
				UpdateModificationCount();
				T[] newInternalData = new T[value];
				this.CopyTo(newInternalData, 0);
				SetInternalArray(newInternalData);
			}
		}

		private void SetInternalArray(T[] newDataArray)
		{
			data = newDataArray;
			this.capacity = newDataArray.Length;
			posOfFirstItem = 0;
		}

// --- Add, Indexer, isFull, Count


		public void Add(T value)
		{
			UpdateModificationCount();
			
			// When full, the oldest slot becomes the newest; e.g. capacity 3 holding a,b,c with
			// start 0, Add(d) stores d,b,c with start 1, read as b,c,d.
			if (itemCount == Capacity)
			{
				data[posOfFirstItem] = value;
				posOfFirstItem = (posOfFirstItem+1) % itemCount;
			}
			else
			{
				data[itemCount++] = value;
			}
		}
		

		public T this[int i]
		{
			get
			{
				RangeCheck(i);
				// Example: start 2, capacity 4 and i = 3 give slot 1.
				return data[(posOfFirstItem + i) % Capacity];
			}
			set
			{
				RangeCheck(i);
				data[(posOfFirstItem + i) % Capacity] = value;
				UpdateModificationCount();
			}
		}
		
		public bool IsFull
		{
			get { return Count == Capacity; }
		}
		
		public int Count
		{
			get { return itemCount; }
		}

		public void Clear()
		{
			UpdateModificationCount();
			itemCount = 0;
			posOfFirstItem = 0;
		}

		private void RangeCheck(int idx)
		{
			if (idx < 0 || idx >= itemCount)
			{
				throw new IndexOutOfRangeException();
			}
		}

		private void UpdateModificationCount()
		{
			modCount++;
		}

		public IEnumerator<T> GetEnumerator()
		{
			return new CircularArrayEnumerator(this);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return new CircularArrayEnumerator(this);
		}

		public bool Contains(T item)
		{
			foreach (T element in this)
			{
				if (element.Equals(item))
					return true;
			}
			return false;
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			if (arrayIndex < 0)
			{
				throw new ArgumentOutOfRangeException();
			}
			if (array == null)
			{
				throw new ArgumentNullException();
			}
			if (array.Length - arrayIndex < Count)
			{
				throw new ArgumentException();
			}
			// Items run from posOfFirstItem to the array end, then through the slots before it;
			// e.g. full capacity 4 with start 1 copies slots 1 to 3, then slot 0. When not full
			// the start is 0, so the second copy is empty.
			int firstPartlen = Count - posOfFirstItem;
			Array.Copy(data, posOfFirstItem, array, arrayIndex, firstPartlen);
			int scndPartLen = posOfFirstItem;
			Array.Copy(data, 0, array, arrayIndex + firstPartlen, scndPartLen);
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(T item)
		{
			UpdateModificationCount();
			// Only the first match is removed; the rest are packed from slot 0 in logical order.
			List<T> list = new List<T>(this);

			if (list.Remove(item))
			{
				T[] newInternalData = new T[capacity];
				list.CopyTo(newInternalData);
				SetInternalArray(newInternalData);
				itemCount = list.Count;
				return true;
			}
			return false;
		}

		private class CircularArrayEnumerator : IEnumerator<T>
		{
			private readonly CircularArray<T> array;
			private readonly int modCount;
			private int currentPos;

			public CircularArrayEnumerator(CircularArray<T> array)
			{
				this.array = array;
				// This snapshot lets MoveNext throw once the collection changes during
				// enumeration.
				this.modCount = array.modCount;
				this.currentPos = -1;
			}

			public T Current
			{
				get
				{
					// -1 means before the first item, as after construction or Reset.
					if (currentPos == -1)
					{
						throw new InvalidOperationException();
					}
					return this.array[currentPos];
				}
			}

			public void Dispose()
			{
				// Intentionally left empty.
			}

			object IEnumerator.Current
			{
				get
				{
					if (this.currentPos == -1)
					{
						throw new InvalidOperationException();
					}
					return array[currentPos];
				}
			}

			public bool MoveNext()
			{
				if (modCount != array.modCount)
				{
					throw new InvalidOperationException();
				}
				if (currentPos + 1 == array.Count)
				{
					return false;
				}
				currentPos++;
				return true;
			}

			public void Reset()
			{
				currentPos = -1;
			}
		}
	}
}
