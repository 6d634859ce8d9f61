namespace LanbeNor.DataContracts
{
    /// <summary>
    /// Image filter a subscriber view applies to the frames it shows.
    /// </summary>
    public enum EnumFilterType
    {
        None,
        Laplace,
        DoG,
        Threshold,
        Colormask
    }
}
