using System.Runtime.Serialization;

namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Camera parameter changed through IRemoting.ModifyCameraParam.
    /// </summary>
    [DataContract]
    public enum EnumCamParam
    {
        [EnumMember]
        Brightness,

        [EnumMember]
        Contrast,

        [EnumMember]
        Exposure,

        [EnumMember]
        Saturation
    }
}
