using System;

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// Describes a PMC range for pmc_rdpmcrng and pmc_wrpmcrng: area type, data width, start
    /// address and element count, plus an optional bit field inside the value.
    /// </summary>
    public partial class PMCAddress
    {
        /// <summary>
        /// Type of the address.
        /// </summary>
        private EnumPMCAdressType m_AddressType;

        /// <summary>
        /// Type of the data read/written.
        /// </summary>
        private EnumPMCDataType m_DataType;

        /// <summary>
        /// First PMC address.
        /// </summary>
        private ushort m_StartAddress;

        /// <summary>
        /// Number of consecutive addresses.
        /// </summary>
        private ushort m_NbElement;

        /// <summary>
        /// Start index of the bit field.
        /// </summary>
        private int m_StartBit;

        /// <summary>
        /// Number of bits.
        /// </summary>
        private int m_BitNumber;

        /// <summary>
        /// The default constructor of PMCAddress.
        /// </summary>
        public PMCAddress()
        {

        }

        /// <summary>
        /// Type of the address.
        /// </summary>
        public EnumPMCAdressType AddressType
        {
            get { return m_AddressType; }
            set { m_AddressType = value; }
        }

        /// <summary>
        /// Type of the data read/written.
        /// </summary>
        public EnumPMCDataType DataType
        {
            get { return m_DataType; }
            set { m_DataType = value; }
        }

        /// <summary>
        /// First PMC address.
        /// </summary>
        public ushort StartAddress
        {
            get { return m_StartAddress; }
            set { m_StartAddress = value; }
        }

        /// <summary>
        /// Number of consecutive addresses.
        /// </summary>
        public ushort NbElement
        {
            get { return m_NbElement; }
            set { m_NbElement = value; }
        }

        /// <summary>
        /// Start index of the bit field.
        /// </summary>
        public int StartBit
        {
            get { return m_StartBit; }
            set { m_StartBit = value; }
        }

        /// <summary>
        /// Number of bits.
        /// </summary>
        public int BitNumber
        {
            get { return m_BitNumber; }
            set { m_BitNumber = value; }
        }
    }
}
