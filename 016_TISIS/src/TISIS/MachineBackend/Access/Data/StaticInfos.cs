namespace TISIS.MachineBackend.Access.Data
{
    /// <summary>
    ///     Static information of one spindle, kept in StaticsMachineInformations.SpindleInfos.
    /// </summary>
    public class SpindleStaticInfos
    {
    }

    /// <summary>
    ///     Static information of one external axis, kept in StaticsMachineInformations.ExternalAxis.
    /// </summary>
    public class ExternalAxisInfos
    {
    }
}
