// The name under which the print helper matches a program with its print copy.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class Program
    {
        /// <summary>The channel (path) the program file runs on (<see cref="Path"/>).</summary>
        public int ProgramChannelOfFile => Path;
    }
}
