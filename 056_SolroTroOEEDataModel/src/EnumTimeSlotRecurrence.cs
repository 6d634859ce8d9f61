/*
 * Whether a time slot happens once or repeats every week, in serializable form.
 */
using System.Runtime.Serialization;

namespace SolroTro.OEE.DataModel
{
    [DataContract]
    public enum EnumTimeSlotRecurrence
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Weekly = 1
    }
}
