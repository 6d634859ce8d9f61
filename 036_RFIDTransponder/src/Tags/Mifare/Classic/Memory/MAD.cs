/*
 * Builds and checks a Mifare Classic application directory image kept in a byte buffer whose size
 * is fixed by the version passed at construction. GenerateMAD writes per-sector administration and
 * application codes into that buffer, then stores a CRC of everything from the third block onward
 * at the start of the third block. CheckMAD recomputes the same CRC on a supplied image and, only
 * when it matches, refills SectorMad with the sector numbers whose code is MifareClassic or
 * DontCare. Because both use the same offsets and the private CRC routine, an image from
 * GenerateMAD passes CheckMAD's CRC test.
 */
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using System;
using System.Collections.Generic;

namespace RFID.Transponder.Tags.Mifare.Classic.Memory
{
    public partial class MAD
    {
        private EnumMADVersion _version;
        private List<int> _sectorMad;
        /// <summary>
        /// Allocated once by Init and reused by every GenerateMAD call, so bytes from earlier calls
        /// stay unless overwritten.
        /// </summary>
        private byte[] _datas;

        public MAD()
        {
            Init(EnumMADVersion.Mad1);
        }

        public MAD(EnumMADVersion _Version)
        {
            Init(_Version);
        }

        /// <summary>
        /// Sector 0 is skipped without advancing the position. Each other sector puts its
        /// administration code at index and its application code 32 bytes later, then moves on by
        /// two blocks. Once index+32 reaches the buffer end, any remaining sectors are dropped
        /// silently. The internal buffer itself is returned, not a copy.
        /// </summary>
        public byte[] GenerateMAD(List<Sector> _Sectors)
        {
            // Informations MAD
            int index = 2;
            foreach (var sector in _Sectors)
            {
                if (index + 32 >= _datas.Length)
                    break;

                if(sector.SectorNumber != 0)
                {
                    _datas[index] = (byte)sector.SectorAdministrationCode;
                    _datas[index + 32] = sector.ApplicationCode;
                    index += 2 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE;
                }
            }

            // Informations CRC
            _datas[RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE] = 0x01;
            // Written after the loop, so the CRC covers the codes just stored.
            _datas[(2 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE)] = CRC(_datas.SubArray(3 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE, _datas.Length - 3 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE));

            return _datas;
        }

        public bool CheckMAD(byte[] _MadDatas)
        {
            // Cleared first, so a failed CRC leaves SectorMad empty rather than holding a previous
            // result.
            _sectorMad.Clear();

            // CRC MAD
            var crc = _MadDatas[2 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE];

            var data = _MadDatas.SubArray(3 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE,
                                          _MadDatas.Length - 3 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE);

            byte calculcrc = CRC(data);
            if (!crc.Equals(calculcrc))
                return false;

            // Offsets are relative to data, so index 4 is byte 3*BLOC_SIZE_BYTE+4 of the input;
            // the scan stops two blocks before data ends.
            int index = 4;
            int sector = 1;

            while (index < data.Length - 2 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE)
            {
                // With this version, sector 16 is never reported, and the entry that would have
                // been 16 is numbered 17.
                if (this.Version == RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.MIFARE_CLASSIQUE_MAD1 && sector == 16)
                    sector += 1;

                // IsDefined filters out byte values that are not in the enum before the cast and
                // comparison.
                if (Enum.IsDefined(typeof(EnumAdministrationCode), (int)data[index])
                    && ((EnumAdministrationCode)data[index] == EnumAdministrationCode.MifareClassic || (EnumAdministrationCode)data[index] == EnumAdministrationCode.DontCare))
                    _sectorMad.Add(sector);

                index += 2 * RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE;
                sector += 1;
            }

            return true;
        }

        private void Init(EnumMADVersion _Version)
        {
            _sectorMad = new List<int>();
            Version = _Version;
            // Mad1 gets six blocks, Mad2 gets seventeen and NotMad gets none; any other value
            // throws ArgumentException.
            switch (_Version)
            {
                case EnumMADVersion.Mad1:
                    _datas = new byte[RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE * 6];
                    break;

                case EnumMADVersion.Mad2:
                    _datas = new byte[RFID.Transponder.Tags.Mifare.Classic.Configuration.MifareConfiguration.BLOC_SIZE_BYTE * 17];
                    break;

                case EnumMADVersion.NotMad:
                    _datas = new byte[0];
                    break;

                default:
                    throw new ArgumentException(Assembly.LibraryResources.MAD_EXCEPTION_VERSION, _Version.ToString());
            }
        }

        /// <summary>
        /// CRC-8 with polynomial 0x71, zero start and bits fed MSB first, then flushed with eight
        /// zero bits. For example, {0x01} leaves 0x01; the zeros shift it to 0x80, and the last
        /// shift overflows and XORs to 0x71. An empty array gives 0.
        /// </summary>
        private byte CRC(byte[] data)
        {
            byte crc = 0x00;

            foreach (byte value in data)
            {
                for (int bitNbr = 7; bitNbr >= 0; bitNbr--)
                {
                    var crc63 = crc & 0x80;
                    crc = (byte)(((crc << 1) | ((value >> (bitNbr)) & 0x01)));
                    if (crc63 != 0)
                    {
                        crc ^= 0x71;
                    }
                }
            }

            for (int bitNbr = 7; bitNbr >= 0; bitNbr--)
            {
                var crc63 = crc & 0x80;
                // (0 >> bitNbr) & 0x01 is always 0, so only zeros are shifted in.
                crc = (byte)(((crc << 1) | ((0 >> (bitNbr)) & 0x01)));
                if (crc63 != 0)
                {
                    crc ^= 0x71;
                }
            }

            return crc;
        }

        public EnumMADVersion Version
        {
            get { return _version; }
            private set { _version = value; }
        }

        /// <summary>
        /// The setter swaps the list, and CheckMAD then clears and fills whichever list was
        /// assigned.
        /// </summary>
        public List<int> SectorMad
        {
            get { return _sectorMad; }
            set { _sectorMad = value; }
        }
    }
}
