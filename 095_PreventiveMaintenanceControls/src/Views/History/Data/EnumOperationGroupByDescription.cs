/*
 * Three grouping keys for history operations: Date, Commentary and Author.
 */
namespace PreventiveMaintenance.Controls.Views.History.Data 
{
	public enum EnumOperationGroupByDescription
	{
		Date,
		Commentary,
		Author
	}
}
