/*
 * Parameter kinds numbered implicitly 0 to 7; Free is the default value.
 */
namespace SolroTro.ServiceInterface.DataModel.UMATI
{
    public enum EnumParameterType
    {
        Free,
        DataType,
        Property,
        SystemContext,

        Unknown,
        Boolean,
        Integer,
        Double
    }
}
