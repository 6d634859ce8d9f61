using System.Collections;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>Ranges of numbers a language walks to define one set of variables per number (per channel).</summary>
    public static class PlaceholderDataDefinition
    {
        /// <summary>The numbers from the first to the last, the last one included when asked.</summary>
        public sealed class PlaceholderIteratorParam : IEnumerable<int>
        {
            private readonly int m_First;
            private readonly int m_Last;
            private readonly bool m_IncludeLast;

            public PlaceholderIteratorParam(int _First, int _Last, bool _IncludeLast)
            {
                this.m_First = _First;
                this.m_Last = _Last;
                this.m_IncludeLast = _IncludeLast;
            }

            public IEnumerator<int> GetEnumerator()
            {
                for (int l_Number = this.m_First; this.m_IncludeLast ? l_Number <= this.m_Last : l_Number < this.m_Last; l_Number++)
                {
                    yield return l_Number;
                }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.GetEnumerator();
            }
        }
    }
}
