/*
 * Chamfer kinds stored as int; default(EnumChamferType) is LINEAR, value zero.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Chamfer
{
    public enum EnumChamferType : int
    {
        LINEAR = 0,
        CIRCULAR = 1,
    }
}
