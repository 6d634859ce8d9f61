/*
 * Enumerates a FastList by index and checks the list's modification counter. The counter is
 * captured when the enumerator is created, so changing the list during iteration makes the next
 * MoveNext or Reset throw InvalidOperationException.
 */
namespace MeldeRix.Util
{
    using System;
    using System.Collections;
    using System.Collections.Generic;

    internal class FastListEnumerator<T> : IEnumerator<T>
    {
        private int index;
        private readonly int modCount;
        private readonly FastList<T> L;

        public FastListEnumerator(FastList<T> list)
        {
            L = list;
            // The snapshot is never refreshed, not even by Reset, so after any change the
            // enumerator cannot be reused.
            this.modCount = list.modifycount;
            this.index = -1;
        }

        public T Current
        {
            get
            {
                // Current skips the modification check. Before the first MoveNext, index is -1, so
                // this throws.
                if (index < 0 || index >= L.Count)
                {
                    throw new IndexOutOfRangeException();
                }
                return L[index];
            }
        }

        public void Dispose()
        {
        }

        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        public bool MoveNext()
        {
            ModifyCheck();
            return (++index) < L.Count;
        }

        public void Reset()
        {
            ModifyCheck();
            index = -1;
        }

        private void ModifyCheck()
        {
            if (modCount != L.modifycount)
                throw new System.InvalidOperationException();
        }
    }
}
