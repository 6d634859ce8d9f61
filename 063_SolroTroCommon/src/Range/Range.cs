using System;
using System.Collections.Generic;
using System.Linq;

namespace SolroTro.Common.Range
{
    /// <summary>
    /// Half-open style range compared only through IComparable; Start is not required to be before
    /// End, and nothing here checks it.
    /// </summary>
    public class Range<T> : IRange<T>
        where T : IComparable
    {
        public Range(T _Start, T _End)
        {
            this.Start = _Start;
            this.End = _End;
        }

        public IRange<T> Intersect(IRange<T> _Other)
        {
            // Strict comparisons: ranges that only touch (one End equals the other Start) do not
            // intersect, so this returns null for them.
            if ((_Other.Start.CompareTo(this.End) < 0) && (this.Start.CompareTo(_Other.End) < 0))
            {
                // The later of the two starts and the earlier of the two ends bound the overlap,
                // e.g. [2,8] and [5,10] give [5,8].
                T lStart = (this.Start.CompareTo(_Other.Start) < 0) ? (_Other.Start) : (this.Start);

                T lEnd = (this.End.CompareTo(_Other.End) > 0) ? (_Other.End) : (this.End);

                return new Range<T>(lStart, lEnd);
            }

            return null;
        }

        public IRange<T> Merge(IRange<T> _Other)
        {
            // Only overlapping ranges are merged; touching or disjoint ranges give null rather
            // than a spanning range.
            if (this.Intersect(_Other) == null)
            {
                return (null);
            }

            T lStart = (this.Start.CompareTo(_Other.Start) > 0) ? (_Other.Start) : (this.Start);
            T lEnd = (this.End.CompareTo(_Other.End) < 0) ? (_Other.End) : (this.End);

            return new Range<T>(lStart, lEnd);
        }

        public static IRange<T> Intersect(IEnumerable<IRange<T>> _Ranges)
        {
            if (_Ranges == null || _Ranges.Any() == false)
            {
                return null;
            }

            // A single range is returned as the same instance, not a copy.
            if (_Ranges.Count() == 1)
            {
                return _Ranges.First();
            }

            IRange<T> lIntersection = _Ranges.First();

            // The first element is intersected with itself on the first pass, which leaves it
            // unchanged.
            foreach (IRange<T> lRange in _Ranges)
            {
                lIntersection = lIntersection.Intersect(lRange);

                // Stops at the first empty overlap, since no later range can make it non-empty
                // again.
                if (lIntersection == null)
                {
                    return null;
                }
            }

            return (lIntersection);
        }
        /// <summary>
        /// Cada rango colisionado formará parte de un nuevo rango. Por lo tanto, un rango de A hasta B con un rango
        /// que empiece dentro de él y acabe antes de B, dará como resultado un rango inicial y otro final.
        /// </summary>
        /// <param name="_Other">El rango con el que se colisiona </param>
        /// <returns>Lista de rangos resultantes de la colisión de rangos </returns>
        public IList<IRange<T>> Subtract(IRange<T> _Other)
        {
            IList<IRange<T>> ranges = new List<IRange<T>>();

            // A null or non-overlapping range leaves a copy of this range as the only result.
            if (_Other == null || Intersect(_Other) == null)
            {
                // No hay intersección entre los dos rangos, por lo tanto, el rango es igual al inicial
                ranges.Add(new Range<T>(this.Start, this.End));
            }
            else if (_Other.Start.CompareTo(this.Start) <= 0 && _Other.End.CompareTo(this.End) >= 0)
            {
                // Subtract range is inside this range with no delta ==> no range
                return new List<IRange<T>>();
            }
            else if (_Other.Start.CompareTo(this.Start) > 0 && _Other.End.CompareTo(this.End) < 0)
            {
                // Subtract range is inside this range with delta ==> start range end End range
                ranges.Add(new Range<T>(this.Start, _Other.Start));
                // Subtracting [4,6] from [0,10] gives [0,4] and [6,10]; the cut bounds are shared
                // with the pieces.
                ranges.Add(new Range<T>(_Other.End, this.End));
            }
            else if (_Other.Start.CompareTo(this.Start) <= 0)
            {
                // Subtract start outside start range ==> rest from End range
                ranges.Add(new Range<T>(_Other.End, this.End));
            }
            else if (_Other.End.CompareTo(this.End) >= 0)
            {
                // Subtrac End outside End range ==> rest from star range
                ranges.Add(new Range<T>(this.Start, _Other.Start));
            }
            // The result holds zero, one or two ranges.
            return ranges;
        }
        /// <summary>
        /// Cada rango colisionado formará parte de un nuevo rango. Por lo tanto, un rango de A hasta B con un rango
        /// que empiece dentro de él y acabe antes de B, dará como resultado un rango inicial y otro final.
        /// </summary>
        /// <param name="_Others">La lista de rangos con los que se colisiona </param>
        /// <returns>Lista de rangos resultantes de la colisión de rangos </returns>
        public IList<IRange<T>> Subtract(IList<IRange<T>> _Others)
        {
            // Each range in _Others is cut from every piece left by the previous ones, so pieces
            // can only shrink or split, never grow.
            List<IRange<T>> ranges = new List<IRange<T>>();
            ranges.Add(new Range<T>(this.Start, this.End));
            foreach (IRange<T> range in _Others)
            {
                List<IRange<T>> newranges = new List<IRange<T>>();
                foreach (IRange<T> irange in ranges)
                {
                    List<IRange<T>> rangesubs = irange.Subtract(range).ToList();
                    newranges.AddRange(rangesubs);
                }
                ranges.Clear();
                ranges.AddRange(newranges);
            }
            return ranges;
        }

        /// <summary>
        /// Value comparison of both bounds; _Other must not be null.
        /// </summary>
        public bool Equals(IRange<T> _Other)
        {
            return (this.Start.CompareTo(_Other.Start) == 0) && (this.End.CompareTo(_Other.End) == 0);
        }

        public T Start { get; set; }

        public T End { get; set; }
    }
}
