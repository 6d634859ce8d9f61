/*
 * Carries a machine's numeric id, name and type as a serializable entity. The static import lets
 * the type enum be named without its containing class, and ToString joins the three values into
 * one readable line.
 */
using System.Runtime.Serialization;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace SolroTro.OEE.DataModel
{
    /// <summary>
    /// An object containing basic information about a Machine Service machine.
    /// </summary>
    [DataContract]
    public class MachineInfo : IEntity
    {
        #region data members

        private int m_MachineId;
        private string m_MachineName;
        private EnumMachineType m_MachineType;

        #endregion

        #region public properties

        /// <summary>
        /// This entity key is separate from MachineId and has no DataMember attribute, so it is not
        /// serialized.
        /// </summary>
        public int Id { get; set; }

        [DataMember]
        public int MachineId
        {
            get
            {
                return m_MachineId;
            }
            set
            {
                m_MachineId = value;
            }
        }

        [DataMember]
        public string MachineName
        {
            get
            {
                return m_MachineName;
            }
            set
            {
                m_MachineName = value;
            }
        }

        [DataMember]
        public EnumMachineType MachineType
        {
            get
            {
                return m_MachineType;
            }
            set
            {
                m_MachineType = value;
            }
        }

        #endregion

        #region constructors       

        public MachineInfo(int _MachineId, string _MachineName, EnumMachineType _MachineType)
        {
            m_MachineId = _MachineId;
            m_MachineName = _MachineName;
            m_MachineType = _MachineType;
        }

        public MachineInfo()
        {

        }

        #endregion

        #region public methods

        /// <summary>
        /// A null name concatenates as an empty string, giving "Machine ID: 5 ; machine name:  ;
        /// machine type: " followed by the type.
        /// </summary>
        public override string ToString()
        {
            return "Machine ID: " + m_MachineId.ToString()
                + " ; machine name: " + m_MachineName
                + " ; machine type: " + m_MachineType.ToString();
        }

        #endregion
    }
}
