using System.Collections.Generic;
using Obnotec.DNCLib;

namespace TISIS.TspkManager
{
    /// <summary>
    /// The physical support of an article: the machine (type, subtype, id) it belongs to, the
    /// article number, its identifier and its positions.
    /// </summary>
    public partial class PhysicalSupport
    {
        public PhysicalSupport()
        {
            Positions = new List<PhysicalSupportPosition>();
        }

        public EnumMachineType MachineType { get; set; }

        public EnumMachineSubtype MachineSubtype { get; set; }

        public uint MachineId { get; set; }

        public int ArticleNumber { get; set; }

        public int Identifier { get; set; }

        public List<PhysicalSupportPosition> Positions { get; set; }
    }
}
