/*
 * Two line kinds; Major is value 0, the default.
 */
namespace TISIS.i40.Controls.Grid.Model
{
    public enum EnumLineType
    {
        Major,
        Minor
    }
}
