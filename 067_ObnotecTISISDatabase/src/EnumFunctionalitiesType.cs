namespace Obnotec.TISIS.Database
{
    /// <summary>
    /// Used as the key type of IMachine.MachineFunctionalities to flag which features are enabled.
    /// </summary>
    public enum EnumFunctionalitiesType
    {
        Programming,
        Monitoring,
        LANBENOR
    }
}
