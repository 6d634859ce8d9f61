/*
 * Plain data holder for two timing values of a program result, a part time and a total time. It
 * applies no validation or range checks.
 */
namespace Obnotec.TISIS.Common.Data
{
	public partial class ProgramResult
	{
		private double totalTime;

		private double partTime;

		public double PartTime
		{
			get
			{
				return this.partTime;
			}
			set
			{
				this.partTime = value;
			}
		}

		public double TotalTime
		{
			get
			{
				return this.totalTime;
			}
			set
			{
				this.totalTime = value;
			}
		}

		public ProgramResult()
		{
		}
	}
}
