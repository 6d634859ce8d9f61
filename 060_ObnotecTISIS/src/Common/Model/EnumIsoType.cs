namespace Obnotec.TISIS.Common.Model
{
    /// <summary>
    /// Names the ISO program dialect types A, B and C.
    /// </summary>
    public enum EnumIsoType
    {
        IsoTypeA,
        IsoTypeB,
        IsoTypeC
    }
}
