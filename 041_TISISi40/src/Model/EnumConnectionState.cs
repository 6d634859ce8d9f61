/*
 * Three connection states; Wait is value 0, so an unset field reads as Wait.
 */
namespace TISIS.i40.Model
{
    public enum EnumConnectionState
    {
        Wait,
        Connected,
        Disconnected
    }
}
