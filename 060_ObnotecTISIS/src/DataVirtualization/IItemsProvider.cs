/*
 * Lets a consumer read a total count, then fetch items by start index and count.
 */
using System.Collections.Generic;

namespace DataVirtualization
{
    public interface IItemsProvider<T>
    {
        int FetchCount();
        IList<T> FetchRange(int startIndex, int count);
    }
}
