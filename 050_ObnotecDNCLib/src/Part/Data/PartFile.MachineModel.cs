// The work program document names the machine model of every part file it
// builds; the machine type itself is recorded in the part informations.
using System.Xml.Serialization;

namespace Obnotec.DNCLib.Part.Data
{
    public partial class PartFile
    {
        /// <summary>Name of the machine model the file was built for.</summary>
        [XmlIgnore]
        public string MachineModel { get; set; }
    }
}
