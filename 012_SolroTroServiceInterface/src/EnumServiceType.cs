namespace SolroTro.ServiceInterface
{
    /// <summary>
    /// Selects the SOAP version a proxy uses; it must match the server binding.
    /// </summary>
    public enum EnumServiceType
    {
        SOAP11,
        SOAP12

    }
}
