/*
 * Author kinds; NC is zero, so an unset value reads NC, not Unknown.
 */
namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History
{
    public enum EnumAuthorType
    {
        NC,
        External,

        Unknown
    }
}
