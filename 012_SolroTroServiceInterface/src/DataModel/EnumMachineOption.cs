/*
 * Option codes with explicit values; WorkOrderMulti jumps to 99, skipping 5 to 98.
 */
namespace SolroTro.ServiceInterface.DataModel
{
    public enum EnumMachineOption
    {
        OEE = 0,
        OPCUA = 1,
        OPCUAProductionMgmt = 2,
        OPCUAExternalCorrection = 3,
        PreventiveMaintenance = 4,
        WorkOrderMulti = 99
    }
}
