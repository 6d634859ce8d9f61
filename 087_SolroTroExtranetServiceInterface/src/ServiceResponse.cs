using System.Runtime.Serialization;

namespace SolroTro.Extranet.ServiceInterface
{
    /// <summary>
    /// Answer of an extranet operation, carrying its result.
    /// </summary>
    [DataContract]
    public class ServiceResponse<T>
    {
        [DataMember]
        public T Result { get; set; }
    }
}
