/*
 * Operation kinds numbered from zero in order; CycleRunning is the default value.
 */
namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations
{
    public enum EnumOperationType
    {
        CycleRunning,

        PowerOn,

        CNOn,

        Permanent,

        GENERAL
    }
}
