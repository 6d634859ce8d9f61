namespace RenriLor
{
    /// <summary>
    /// The active graphics adapter as SystemInformation read it through WMI: its description and
    /// its driver version (null when WMI gave nothing).
    /// </summary>
    internal static class HardwareInfo
    {
        internal static string PrimaryValue
        {
            get { return SystemInformation.GPU_Description; }
        }

        internal static string SecondaryValue
        {
            get { return SystemInformation.GPU_DriverVersion; }
        }
    }
}
