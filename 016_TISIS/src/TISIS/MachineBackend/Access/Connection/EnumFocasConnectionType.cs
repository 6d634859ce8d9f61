/*
 * Names the two connection kinds: Hssb is 0 and Ethernet is 1.
 */
namespace TISIS.MachineBackend.Access.Connection
{
    public enum EnumFocasConnectionType
    {
        Hssb,
        Ethernet
    }
}
