namespace Obnotec.DNCLib.Part.Data
{
    // The main program's error list (027 AdvancedProgramingErrorControl) selects
    // the faulty line only in a program that has a channel at the error program's level: its path.
    public partial class ProgramChannel
    {
        /// <summary>Level (path) of the channel (<see cref="Path"/>).</summary>
        public int ChannelLevel
        {
            get { return Path; }
        }
    }

    public partial class Program
    {
        /// <summary>Level (path) of the program's channel (<see cref="Path"/>).</summary>
        public int ChannelLevel
        {
            get { return Path; }
        }
    }
}
