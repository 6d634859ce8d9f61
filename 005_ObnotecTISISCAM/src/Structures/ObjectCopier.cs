using System.IO;
using System.Xml.Serialization;

namespace Obnotec.TISIS.CAM
{
    /// <summary>
    /// Deep copy of an object through its XML serialization, so that the copy shares no object
    /// with the source.
    /// </summary>
    internal static class ObjectCopier
    {
        internal static object Clone(object _Source)
        {
            if (_Source == null)
            {
                return null;
            }
            XmlSerializer serializer = new XmlSerializer(_Source.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.Serialize(stream, _Source);
                stream.Seek(0L, SeekOrigin.Begin);
                return serializer.Deserialize(stream);
            }
        }
    }
}
