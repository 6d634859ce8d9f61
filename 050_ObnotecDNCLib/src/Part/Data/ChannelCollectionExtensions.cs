using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Obnotec.DNCLib.Part.Data
{
    /// <summary>
    /// AddRange as the Part.ISO parsers call it on the channel collection of a program.
    /// </summary>
    internal static class ChannelCollectionExtensions
    {
        internal static void AddRange<T>(this Collection<T> _Collection, IEnumerable<T> _Items)
        {
            foreach (T item in _Items)
            {
                _Collection.Add(item);
            }
        }
    }
}
