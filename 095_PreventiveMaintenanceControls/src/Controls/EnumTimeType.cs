/*
 * Four time units, from Hour up to Month, selectable as a time type.
 */
namespace PreventiveMaintenance.Controls.Controls
{
	public enum EnumTimeType
	{
		Hour,
		Day,
		Week,
		Month
	}
}
