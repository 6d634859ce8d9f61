using System;
using System.Collections;
using System.Collections.Generic;

namespace MeldeRix.Util
{
    /// <summary>
    /// Growable list that hands out its backing array (<see cref="InternalArray"/>), so the
    /// elements can go to OpenGL without a copy. The array may be longer than Count. Every change
    /// bumps modifycount, which makes running enumerators throw.
    /// </summary>
    public class FastList<T> : IEnumerable<T>
    {
        private T[] items;
        private int count;
        internal int modifycount;

        public FastList()
            : this(16)
        {
        }

        public FastList(int capacity)
        {
            items = new T[Math.Max(capacity, 1)];
        }

        public int Count
        {
            get { return count; }
        }

        /// <summary>The backing array itself; only the first Count elements are in use.</summary>
        public T[] InternalArray
        {
            get { return items; }
        }

        public T this[int index]
        {
            get
            {
                if (index < 0 || index >= count)
                    throw new ArgumentOutOfRangeException("index");
                return items[index];
            }
            set
            {
                if (index < 0 || index >= count)
                    throw new ArgumentOutOfRangeException("index");
                items[index] = value;
                modifycount++;
            }
        }

        public void Add(T item)
        {
            if (count == items.Length)
                Array.Resize(ref items, items.Length * 2);
            items[count++] = item;
            modifycount++;
        }

        public IEnumerator<T> GetEnumerator()
        {
            return new FastListEnumerator<T>(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
