/*
 * Holds one saved machine entry for XML serialization: name, URL, machine id, favourite flag and
 * machine type, each written as its own element through a get/set property over a private field.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Monitoring.Serialization
{
    public class Machine
    {
        private string mName;
        private string mURL;
        private int mMachineId;
        private bool mbIsFavorite;
        private SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType mType;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create instances when reading; the
        /// fields keep their defaults.
        /// </summary>
        public Machine()
        {
        }

        [XmlElement]
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        [XmlElement]
        public string URL
        {
            get { return mURL; }
            set { mURL = value; }
        }

        [XmlElement]
        public int MachineId
        {
            get { return mMachineId; }
            set { mMachineId = value; }
        }

        [XmlElement]
        public bool IsFavorite
        {
            get { return mbIsFavorite; }
            set { mbIsFavorite = value; }
        }

        [XmlElement]
        public SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType Type
        {
            get { return mType; }
            set { mType = value; }
        }
    }
}
