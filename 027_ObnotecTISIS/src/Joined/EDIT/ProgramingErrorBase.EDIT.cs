// The edition view groups the errors by their program under this name;
// joined to Program.
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>The program the error was found in (<see cref="Program"/>).</summary>
        public Program m_Program => Program;
    }
}
