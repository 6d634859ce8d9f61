/*
 * The operating states a machine can be in, exposed as data-contract enum members so they
 * serialize by name.
 */
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    [DataContract]
    public enum EnumMachineState
    {
        [EnumMember]
        Off,
        [EnumMember]
        PowerOn,
        [EnumMember]
        WarmUp,
        [EnumMember]
        Setup,
        [EnumMember]
        Production,
        [EnumMember]
        Alarm,
        [EnumMember]
        Unknow,
    }
}
