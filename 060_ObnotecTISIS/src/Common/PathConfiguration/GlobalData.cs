namespace Obnotec.TISIS.Common.PathConfiguration
{
    /// <summary>
    /// Custom variables PathManager resolves itself, as the default paths write them.
    /// </summary>
    internal static class GlobalData
    {
        public const string KeyApplicationData = "%ApplicationData%";

        public const string KeyLocalApplicationData = "%LocalAppData%";
    }
}
