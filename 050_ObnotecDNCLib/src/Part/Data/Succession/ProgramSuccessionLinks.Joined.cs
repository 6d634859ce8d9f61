using System.Collections.Generic;

namespace Obnotec.DNCLib.Part.Data.Succession
{
    /// <summary>
    /// The links as PartFile.InitializeTrackable reads them.
    /// </summary>
    public partial class ProgramSuccessionLinks
    {
        public IEnumerable<ProgramSuccessionLink> GetAllLinks()
        {
            return SuccessionLinks;
        }
    }
}
