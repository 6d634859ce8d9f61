using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;

namespace umati
{
    /// <summary>
    /// Clones data contract objects (DCO) through a DataContract serialization round trip, so the
    /// result holds copies of the items and the caller's list stays untouched. The list type of
    /// the source is kept.
    /// </summary>
    public static class DataContractObjectExtensions
    {
        public static IList<T> CloneDCO<T>(this IList<T> _List)
        {
            if (_List == null)
            {
                return null;
            }

            DataContractSerializer serializer = new DataContractSerializer(_List.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, _List);
                stream.Position = 0;
                return (IList<T>)serializer.ReadObject(stream);
            }
        }
    }
}
