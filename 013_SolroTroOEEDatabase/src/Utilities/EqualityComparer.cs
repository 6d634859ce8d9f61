/*
 * Adapts caller-supplied delegates to IEqualityComparer. Equals always calls the compare function,
 * and GetHashCode uses the hash function or, when none is given, the object's own hash, which may
 * split values the compare function calls equal. Its short name is why the sibling comparers spell
 * out System.Collections.Generic.
 */
using System;
using System.Collections.Generic;

namespace SolroTro.OEE.Database.Utilities
{
    public class EqualityComparer<T> : IEqualityComparer<T>
    {
        private Func<T, T, bool> m_CompareFunction;
        private Func<T, int> m_HashFunction;

        #region

        public EqualityComparer(Func<T, T, bool> _CompareFunction, Func<T, int> _HashFunction = null)
        {
            m_CompareFunction = _CompareFunction;
            m_HashFunction = _HashFunction;
        }

        #endregion

        #region

        public bool Equals(T _X, T _Y)
        {
            return m_CompareFunction.Invoke(_X, _Y);
        }

        public int GetHashCode(T _Obj)
        {
            return m_HashFunction != null
                ? m_HashFunction.Invoke(_Obj)
                : _Obj.GetHashCode();
        }

        #endregion
    }
}
