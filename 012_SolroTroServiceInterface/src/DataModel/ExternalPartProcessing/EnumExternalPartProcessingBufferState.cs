/*
 * Two buffer states; Full is zero, so an unset value reads Full.
 */
namespace SolroTro.ServiceInterface.DataModel.ExternalPartProcessing
{
    public enum EnumExternalPartProcessingBufferState
    {
        Full,
        Empty
    }
}
