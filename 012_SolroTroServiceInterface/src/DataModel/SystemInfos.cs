using System.Runtime.Serialization;

namespace SolroTro.ServiceInterface.DataModel
{
    /// <summary>
    /// Result of ITCService.GetSystemInfos; no client reads any member of it.
    /// </summary>
    [DataContract]
    public class SystemInfos
    {
    }
}
