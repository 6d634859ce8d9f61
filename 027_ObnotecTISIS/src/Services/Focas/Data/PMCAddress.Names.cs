namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>
    /// The names other callers of the PMC helpers use for the address members: ObnotecUtilities
    /// (AddressStart, DataSize, BitId) and MachineInfoPollingService (lAddressType, lDataType,
    /// lStartingAddress, lEndingAddress, lRange, lStructureSize). Each reads and writes the member
    /// it names.
    /// </summary>
    public partial class PMCAddress
    {
        /// <summary>First address of the range (StartAddress).</summary>
        public ushort AddressStart
        {
            get { return StartAddress; }
            set { StartAddress = value; }
        }

        /// <summary>Number of elements of the range (NbElement).</summary>
        public ushort DataSize
        {
            get { return NbElement; }
            set { NbElement = value; }
        }

        /// <summary>Bit of the byte read for a bit address (StartBit).</summary>
        public int BitId
        {
            get { return StartBit; }
            set { StartBit = value; }
        }

        public EnumPMCAdressType lAddressType
        {
            get { return AddressType; }
            set { AddressType = value; }
        }

        public EnumPMCDataType lDataType
        {
            get { return DataType; }
            set { DataType = value; }
        }

        public ushort lStartingAddress
        {
            get { return StartAddress; }
            set { StartAddress = value; }
        }

        /// <summary>Last address of the range: the first address plus the number of elements.</summary>
        public ushort lEndingAddress
        {
            get { return (ushort)(StartAddress + NbElement - 1); }
            set { NbElement = (ushort)(value - StartAddress + 1); }
        }

        /// <summary>Number of elements of the range (NbElement).</summary>
        public int lRange
        {
            get { return NbElement; }
            set { NbElement = (ushort)value; }
        }

        /// <summary>Size of the buffer the range is read into.</summary>
        public int lStructureSize { get; set; }
    }
}

namespace Obnotec.TISIS.Services.Focas.Data
{
    /// <summary>The names NCControllerService gives the address members.</summary>
    public partial class PMCAddress
    {
        public EnumPMCAdressType AdressType
        {
            get { return AddressType; }
            set { AddressType = value; }
        }

        public ushort StartAdress
        {
            get { return StartAddress; }
            set { StartAddress = value; }
        }

        public ushort EndAdress
        {
            get { return lEndingAddress; }
            set { lEndingAddress = value; }
        }

        /// <summary>PMC path (unit) of the address, as NCControllerService reads it from the settings.</summary>
        public string PmcPath { get; set; }
    }
}
