using System.Collections.Generic;
using Tool = Obnotec.DNCLib.Part.Data.Tool;

namespace TISIS.TspkManager
{
    /// <summary>
    /// A position of a physical support, by number, with the tools mounted on it.
    /// </summary>
    public class PhysicalSupportPosition
    {
        public PhysicalSupportPosition()
        {
            Articles = new List<Tool>();
        }

        public int Number { get; set; }

        public List<Tool> Articles { get; set; }
    }
}
