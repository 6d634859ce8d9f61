/*
 * Access levels None, Readonly and ReadAndWrite as 0, 1 and 2.
 */
namespace SolroTro.ServiceInterface.DataModel.Variables
{
    public enum EnumVariablesAccessLevel
    {
        None,
        Readonly,
        ReadAndWrite
    }
}
