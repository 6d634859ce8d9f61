namespace Obnotec.TISIS.Printing
{
	public static partial class PrintHelper
	{
		private sealed partial class ColumnFilterState
		{
			/// <summary>The column the filters of this state compare the bounds with.</summary>
			public int ColumnIndex;
		}
	}
}
