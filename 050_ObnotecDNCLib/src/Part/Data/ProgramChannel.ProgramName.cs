// The main program's edition view heads a channel's tool tip with the name of
// the channel's program, and tells the channels of a regenerated output apart by their number.
namespace Obnotec.DNCLib.Part.Data
{
    public partial class ProgramChannel
    {
        /// <summary>Name of the channel's program (null without a program).</summary>
        public string Name => Program?.Name;

        /// <summary>Id of the channel within its program: its channel (path) number (<see cref="Path"/>).</summary>
        public int Id => Path;
    }
}
