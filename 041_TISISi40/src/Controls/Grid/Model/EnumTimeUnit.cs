/*
 * Time units Day to Year, numbered 0 to 3; Day is the default.
 */
namespace TISIS.i40.Controls.Grid.Model
{
    public enum EnumTimeUnit
    {
        Day = 0,
        Week,
        Month,
        Year

    }
}
