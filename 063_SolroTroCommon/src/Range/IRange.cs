/*
 * Contract for a range between Start and End of a comparable type, with intersection, merging, and
 * subtraction that returns the remaining pieces as a list.
 */
using System;
using System.Collections.Generic;

namespace SolroTro.Common.Range
{
    public interface IRange<T>
        where T : IComparable
    {
        T Start { get; set; }

        T End { get; set; }

        IRange<T> Intersect(IRange<T> _Other);

        IRange<T> Merge(IRange<T> _Other);

        IList<IRange<T>> Subtract(IRange<T> _Other);

        IList<IRange<T>> Subtract(IList<IRange<T>> _Others);

        bool Equals(IRange<T> _Other);
    }
}
