using System.Collections.Generic;

namespace Obnotec.TISIS.ProgramingError
{
    // The succession checker's names on the errors it builds.
    public partial class ProgramError
    {
        /// <summary>Description of the line the grouped analyzer errors stand on.</summary>
        public string Description { get; set; }
    }

    public partial class SuccessionGraphError
    {
        /// <summary>The program's messages (<see cref="ErrorDetailMessages"/>).</summary>
        public List<string> Errors
        {
            get { return ErrorDetailMessages; }
            set { ErrorDetailMessages = value; }
        }
    }
}
