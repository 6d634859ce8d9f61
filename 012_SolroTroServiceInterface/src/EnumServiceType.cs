namespace SolroTro.ServiceInterface
{
    /// <summary>
    /// Selects the SOAP version a proxy uses; it must match the server binding.
    /// </summary>
    public enum EnumServiceType
    {
        SOAP11,
        SOAP12,

        // Service types named by the proxy factories and their callers; a factory builds a
        // BasicHttpBinding for the one it tests for and its other binding for the rest.
        BasicHttp,
        Basic,
        Http,
        HTTP,
        HttpClient,
        HttpSoap,
        Soap12,
        DEFAULT,
        Wcf,
        NetTcp,
        PackageData,
        TTS,
        Obnotec
    }
}
