// The reporter the add-machine dialog hands to the machine it registers: the program's logger.
namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The program's logger (<see cref="Logger.Instance"/>).</summary>
        internal static Logger LogReporter
        {
            get { return Logger.Instance; }
        }
    }
}
