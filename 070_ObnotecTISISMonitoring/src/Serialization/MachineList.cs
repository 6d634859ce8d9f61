/*
 * Wraps the Machine entries under a root "Machines" element for XML serialization.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Monitoring.Serialization
{
    [XmlRoot(ElementName = "Machines")]
    public class MachineList
    {
        private List<Machine> mMachines;

        public MachineList()
        {
            // Starts with an empty list so callers can add entries without a null check.
            Machines = new List<Machine>();
        }

        [XmlElement]
        public List<Machine> Machines
        {
            get { return mMachines; }
            set { mMachines = value; }
        }
    }
}
