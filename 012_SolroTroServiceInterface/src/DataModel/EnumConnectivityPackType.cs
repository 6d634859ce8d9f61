/*
 * Connectivity pack kinds; Standard is zero, so an unset value reads as Standard.
 */
namespace SolroTro.ServiceInterface.DataModel
{
    public enum EnumConnectivityPackType
    {
        Standard,
        Lite,
        None
    }
}
