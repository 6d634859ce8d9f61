namespace Obnotec.TISIS.Common.Data
{
	// The main program's document analyzer sets the part and total times of
	// a program under these names.
	public partial class ProgramResult
	{
		/// <summary>The time between the part timers (the declared PartTime).</summary>
		public double ClampingTime
		{
			get { return this.PartTime; }
			set { this.PartTime = value; }
		}

		/// <summary>The whole machine time (the declared TotalTime).</summary>
		public double RobotTime
		{
			get { return this.TotalTime; }
			set { this.TotalTime = value; }
		}
	}
}
