/*
 * Short-backed PMC address letters are numbered 0 through 13 without gaps. Pc sits apart at 99, so
 * a range check over the letter addresses stops at 13.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// PMC address types
    /// </summary>
    public enum EnumPmcAddressType : short
    {
        AddressG = 0,
        AddressF = 1,
        AddressY = 2,
        AddressX = 3,
        AddressA = 4,
        AddressR = 5,
        AddressT = 6,
        AddressK = 7,
        AddressC = 8,
        AddressD = 9,
        AddressM = 10,
        AddressN = 11,
        AddressE = 12,
        AddressZ = 13,
        Pc = 99
    }
}
