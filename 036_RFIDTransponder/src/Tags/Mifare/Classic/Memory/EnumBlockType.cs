using System;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    /// <summary>
    /// Kind of a block, used as a set of flags when blocks are selected. The code names some
    /// kinds in several ways; the names of one kind share its value.
    /// </summary>
    [Flags]
    public enum EnumBlockType
    {
        Unknown = 0x00,

        /// <summary>
        /// Block 0 of sector 0, written by the manufacturer; read-only.
        /// </summary>
        ManufactoryBlock = 0x01,
        Reserved = ManufactoryBlock,
        Manufacturer = ManufactoryBlock,

        /// <summary>
        /// A data block.
        /// </summary>
        DataStandard = 0x02,
        DataMad = DataStandard,
        Data = DataStandard,
        DataBlock = DataStandard,

        /// <summary>
        /// A data block holding NDEF data.
        /// </summary>
        DataNdef = 0x04,

        /// <summary>
        /// The first NDEF block of a message.
        /// </summary>
        DataNdefMin = 0x08,

        /// <summary>
        /// The last block of a sector: key A, access bytes, key B.
        /// </summary>
        SectorTrailer = 0x10,
        Trailer = SectorTrailer,
        AccessCondition = SectorTrailer,

        /// <summary>
        /// A block freed for directory or NDEF use.
        /// </summary>
        FreeSpace = 0x20
    }
}
