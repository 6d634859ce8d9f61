/*
 * Two wait modes; StopDuringWait is zero and so the default.
 */
namespace SolroTro.ServiceInterface.DataModel.ExternalPartProcessing
{
    public enum EnumExternalPartProcessingProductionMode
    {
        StopDuringWait,
        WithoutMaterialDuringWait,        
    }
}
