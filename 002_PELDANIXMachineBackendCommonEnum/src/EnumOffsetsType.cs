/*
 * Tool offset kinds come in wear and geometry pairs: each wear value is even and its geometry
 * partner is one higher, e.g. WearE 30 and GeometryE 31.
 */
namespace TISIS.MachineBackend.Common.Enums
{
    /// <summary>
    /// Geometry and wear offset types
    /// </summary>   
    public enum EnumOffsetsType : short
    {
        WearX = 0,
        GeometryX = 1,
        WearZ = 2,
        GeometryZ = 3,
        WearR = 4,
        GeometryR = 5,
        WearT = 6,
        GeometryT = 7,
        WearY = 8,
        GeometryY = 9,
        WearE = 30,
        GeometryE = 31,
        WearF = 32,
        GeometryF = 33
    }
}
