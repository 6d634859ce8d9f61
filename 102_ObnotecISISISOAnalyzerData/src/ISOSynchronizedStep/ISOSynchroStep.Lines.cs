namespace Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep
{
	/// <summary>
	/// Names under which the main program's document analyzer reads a step's lines and channel.
	/// </summary>
	public partial class ISOSynchroStep
	{
		/// <summary>First line of the step (<see cref="FirstLine"/>).</summary>
		public int StartLine
		{
			get { return FirstLine; }
			set { FirstLine = value; }
		}

		/// <summary>Last line of the step (<see cref="LastLine"/>).</summary>
		public int EndLine
		{
			get { return LastLine; }
			set { LastLine = value; }
		}

		/// <summary>Channel number of the step (<see cref="Channel"/>).</summary>
		public int ChannelNumber
		{
			get { return Channel; }
			set { Channel = value; }
		}
	}
}
