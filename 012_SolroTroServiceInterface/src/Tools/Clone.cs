using System.IO;
using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.Tools
{
    /// <summary>
    /// Deep copy of a data-model object through a DataContract serialization round trip, so the
    /// copy shares no reference with the source (the form it would take over the wire).
    /// </summary>
    public static class Clone
    {
        public static object DeepCopy(object _Object)
        {
            if (_Object == null)
            {
                return null;
            }

            DataContractSerializer serializer = new DataContractSerializer(_Object.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                serializer.WriteObject(stream, _Object);
                stream.Position = 0;
                return serializer.ReadObject(stream);
            }
        }
    }
}
