/*
 * Axes as distinct bits, so X | Z gives 0x05 without overlap.
 */
namespace SolroTro.ServiceInterface.DataModel.ExternalCorrections
{
    public enum EnumOffsetDirection
    {
        X = 0x01,
        Y = 0x02,
        Z = 0x04,
        E = 0x08,
        C5 = 0x10,
        R = 0x20
    }    
}
