/*
 * Converts between an AccessRight object and the four access-condition bytes of a MIFARE Classic
 * sector trailer, and builds preset AccessRight objects for a chosen MAD version.
 * CalculateAccessBits packs the C1, C2 and C3 bits of three data blocks and the trailer into bytes
 * 0 to 2, then adds a fourth byte chosen by MAD version. GetAccessRight does the reverse by
 * reading bytes 1 and 2 back into C bits. All members are static and share no state, so they can
 * be called in any order.
 */
using RFID.Transponder.Tags.Mifare.Classic.AccessRight.AccessCondition;
using RFID.Transponder.Tags.Mifare.Classic.Configuration;
using System;
using System.Collections;
using System.Collections.Generic;

namespace RFID.Transponder.Tags.Mifare.Classic.AccessRight
{
    public class AccessRightConverter
    {
        /// <summary>
        /// Encodes the C bits of data blocks 0 to 2 and the trailer into the access-bits byte
        /// array. Each bit is written twice, once inverted and once plain, following the standard
        /// MIFARE Classic layout.
        /// </summary>
        public static byte[] CalculateAccessBits(Classic.AccessRight.AccessRight _AccessRight, EnumMADVersion _MadVersion = EnumMADVersion.Mad1)
        {
            BitArray[] lBitmaskBytes = new BitArray[MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT];

            // Index 0, 1 and 2 of each CBits array are used as C1, C2 and C3 in the bytes below.
            BitArray lBlock0Data = _AccessRight.DataBlockAccessConditionList[0].CBits;
            BitArray lBlock1Data = _AccessRight.DataBlockAccessConditionList[1].CBits;
            BitArray lBlock2Data = _AccessRight.DataBlockAccessConditionList[2].CBits;
            BitArray lSectorData = _AccessRight.TrailerAccessCondition.CBits;

            // The check runs before any output byte is built, so a partly initialised AccessRight
            // raises ArgumentException and returns nothing.
            if (lBlock0Data == null || lBlock1Data == null || lBlock2Data == null || lSectorData == null)
            {
                throw new ArgumentException("Access data are not jet inizalised");
            }

            lBitmaskBytes[MifareConfiguration.POS_BYTE_0] = new BitArray(0x08);

            // Byte 0 holds inverted C1 in bits 0 to 3 and inverted C2 in bits 4 to 7, in the order
            // block 0, 1, 2, then trailer. The expression (x ? 1 : 0) == 0 is just the negation of
            // x.
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(0, (lBlock0Data[0] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(1, (lBlock1Data[0] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(2, (lBlock2Data[0] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(3, (lSectorData[0] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(4, (lBlock0Data[1] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(5, (lBlock1Data[1] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(6, (lBlock2Data[1] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].Set(7, (lSectorData[1] ? 1 : 0) == 0);

            lBitmaskBytes[MifareConfiguration.POS_BYTE_1] = new BitArray(0x08);

            // Byte 1 holds inverted C3 in its low four bits and plain C1 in its high four bits.
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(0, (lBlock0Data[2] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(1, (lBlock1Data[2] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(2, (lBlock2Data[2] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(3, (lSectorData[2] ? 1 : 0) == 0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(4, lBlock0Data[0]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(5, lBlock1Data[0]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(6, lBlock2Data[0]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].Set(7, lSectorData[0]);

            lBitmaskBytes[MifareConfiguration.POS_BYTE_2] = new BitArray(0x08);

            // Byte 2 holds plain C2 low and plain C3 high. For example, all data-block bits 0 with
            // trailer C1=0, C2=0, C3=1 gives bytes FF 07 80.
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(0, lBlock0Data[1]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(1, lBlock1Data[1]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(2, lBlock2Data[1]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(3, lSectorData[1]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(4, lBlock0Data[2]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(5, lBlock1Data[2]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(6, lBlock2Data[2]);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].Set(7, lSectorData[2]);

            // Byte 3 does not depend on the access conditions. Mad2 yields 0xC2, Mad1 yields 0xC1
            // and MadNone yields 0x00.
            if (_MadVersion == EnumMADVersion.Mad2)
            {
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3] = new BitArray(0x08);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].SetAll(false);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(7, true);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(6, true);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(1, true);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(0, false);
            }
            else if (_MadVersion == EnumMADVersion.Mad1)
            {
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3] = new BitArray(0x08);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].SetAll(false);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(7, true);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(6, true);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(0, true);
            }
            else if (_MadVersion == EnumMADVersion.MadNone)
            {
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3] = new BitArray(0x08);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].SetAll(false);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(7, false);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(6, false);
                lBitmaskBytes[MifareConfiguration.POS_BYTE_3].Set(0, false);
            }

            byte[] lData = new byte[MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT];

            // BitArray.CopyTo places bit 0 in the least significant position, so each 8-bit array
            // fills exactly the one byte at its position.
            lBitmaskBytes[MifareConfiguration.POS_BYTE_0].CopyTo(lData, MifareConfiguration.POS_BYTE_0);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_1].CopyTo(lData, MifareConfiguration.POS_BYTE_1);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_2].CopyTo(lData, MifareConfiguration.POS_BYTE_2);
            lBitmaskBytes[MifareConfiguration.POS_BYTE_3].CopyTo(lData, MifareConfiguration.POS_BYTE_3);

            return lData;
        }

        /// <summary>
        /// Decodes access bytes into a new AccessRight. Only bytes 1 and 2 are read. The inverted
        /// copies in byte 0, the plain C3 copies in byte 2's high nibble and byte 3 are not
        /// consulted.
        /// </summary>
        public static AccessRight GetAccessRight(byte[] _Data)
        {
            // A wrong length returns null instead of throwing, so callers must check the result.
            if (_Data.Length != MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT)
            {
                return null;
            }

            byte[] lAccessB1 = new byte[1];
            lAccessB1[0] = _Data[MifareConfiguration.POS_BYTE_1];
            // Building a BitArray from one byte makes index 0 its least significant bit.
            BitArray lData1BitArray = new BitArray(lAccessB1);

            byte[] lAccessB2 = new byte[1];
            lAccessB2[0] = _Data[MifareConfiguration.POS_BYTE_2];
            BitArray lData2BitArray = new BitArray(lAccessB2);

            BitArray[] lBitmaskBytes = new BitArray[MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT];
            // Builds one three-bit C1/C2/C3 array for each of blocks 0 to 3. The read at i +
            // SIZE_BYTE_ACCESS_RIGHT stays inside the 8-bit array and reaches the high nibble only
            // when that size is four.
            for (int i = 0; i < lBitmaskBytes.Length; i++)
            {
                bool[] lBits = new bool[3];
                // C3 is recovered by inverting the low nibble of byte 1. C1 comes from that byte's
                // high nibble and C2 from byte 2's low nibble. With FF 07 80 and i = 3, this gives
                // C1=0, C2=0, C3=1.
                lBits[2] = (lData1BitArray.Get(i) ? 1 : 0) == 0;
                lBits[0] = lData1BitArray.Get(i + MifareConfiguration.SIZE_BYTE_ACCESS_RIGHT);
                lBits[1] = lData2BitArray.Get(i);
                lBitmaskBytes[i] = new BitArray(lBits);
            }

            // Entries 0 to 2 go to the data-block conditions and entry 3 goes to the trailer
            // condition.
            AccessRight lReturn = new AccessRight();

            lReturn.DataBlockAccessConditionList[0].SetCBits(lBitmaskBytes[0]);
            lReturn.DataBlockAccessConditionList[1].SetCBits(lBitmaskBytes[1]);
            lReturn.DataBlockAccessConditionList[2].SetCBits(lBitmaskBytes[2]);
            lReturn.TrailerAccessCondition.SetCBits(lBitmaskBytes[3]);

            return lReturn;
        }

        /// <summary>
        /// Returns the preset for a sector holding application data under a MAD. MadNone returns a
        /// default AccessRight. Mad1 and Mad2 produce the same result, because only the trailer is
        /// replaced and the data-block conditions keep their defaults.
        /// </summary>
        public static AccessRight GetAccessRightSectorDataByMad(EnumMADVersion _MadVersion)
        {
            if (_MadVersion == EnumMADVersion.MadNone)
            {
                return new AccessRight();
            }

            AccessRight lReturn = new AccessRight();

            // Key A cannot be read. Key A and the access bits can be written with key B, and key B
            // can be read and written with key A.
            lReturn.TrailerAccessCondition = new TrailerAccessCondition()
            {
                AcceptedKeyARead = EnumKeyAccessCondition.Null,
                AcceptedKeyAWrite = EnumKeyAccessCondition.KEY_B,
                AcceptedAccessBitsWrite = EnumKeyAccessCondition.KEY_B,
                AcceptedKeyBRead = EnumKeyAccessCondition.KEY_A,
                AcceptedKeyBWrite = EnumKeyAccessCondition.KEY_A,
            };

            return lReturn;
        }

        /// <summary>
        /// Returns the preset for the sector holding the MAD itself. As above, MadNone gives a
        /// default AccessRight, and Mad1 and Mad2 give identical objects.
        /// </summary>
        public static AccessRight GetAccessRightSectorMadByMad(EnumMADVersion _MadVersion)
        {
            if (_MadVersion == EnumMADVersion.MadNone)
            {
                return new AccessRight();
            }

            AccessRight lReturn = new AccessRight();

            DataBlockAccessCondition[] lDataBlockList = new DataBlockAccessCondition[3]
            {
                new DataBlockAccessCondition()
                {
                    // All four permissions of every data block accept key A only.
                    AcceptedKeyCRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyCWrite = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDWrite = EnumKeyAccessCondition.KEY_A,
                },
                new DataBlockAccessCondition()
                {
                    AcceptedKeyCRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyCWrite = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDWrite = EnumKeyAccessCondition.KEY_A,
                },
                new DataBlockAccessCondition()
                {
                    AcceptedKeyCRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyCWrite = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDRead = EnumKeyAccessCondition.KEY_A,
                    AcceptedKeyDWrite = EnumKeyAccessCondition.KEY_A,
                },
            };
            // The default list is replaced by this new three-element array rather than modified in
            // place.
            lReturn.DataBlockAccessConditionList = lDataBlockList;


            // Unlike the data-sector preset, key A and the access bits are writable with key A
            // here.
            lReturn.TrailerAccessCondition = new TrailerAccessCondition()
            {
                AcceptedKeyARead = EnumKeyAccessCondition.Null,
                AcceptedKeyAWrite = EnumKeyAccessCondition.KEY_A,
                AcceptedAccessBitsWrite = EnumKeyAccessCondition.KEY_A,
                AcceptedKeyBRead = EnumKeyAccessCondition.KEY_A,
                AcceptedKeyBWrite = EnumKeyAccessCondition.KEY_A,
            };
            return lReturn;
        }
    }
}
