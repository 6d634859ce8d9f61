namespace Obnotec.TISIS.Controls.ImportCatalog
{
    /// <summary>
    /// The monitored machines report their type in the monitoring service's own enum, the documents
    /// in DNCLib's: the import views compare the two by member name.
    /// </summary>
    internal static class MachineTypeNames
    {
        public static bool Same<TMachine, TDocument>(TMachine _MachineType, TDocument _DocumentType)
            where TMachine : struct, System.Enum
            where TDocument : struct, System.Enum
        {
            return string.Equals(_MachineType.ToString(), _DocumentType.ToString(), System.StringComparison.Ordinal);
        }
    }
}
