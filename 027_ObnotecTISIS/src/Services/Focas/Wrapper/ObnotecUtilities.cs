/*
 * Provides static helpers around the FOCAS library: bit helpers for single PMC bits, PMC read and
 * write, and lookup of the running program's name and number. The PMC and program methods take a
 * library handle and return the library's status code. PMC reads and writes choose a buffer struct
 * by the address's DataType and call pmc_rdpmcrng. Writes are read-modify-write: they read the
 * range, replace the first element and send it back with pmc_wrpmcrng. Bit addresses (type O) go
 * through IsBitSet and BitSet on a whole byte.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using static Obnotec.TISIS.Services.Focas.Wrapper.FocasWrapper;
using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Wrapper
{
	public static class ObnotecUtilities
    {
        /// <summary>
        /// Returns the truth of whether bit in specified position is setted
        /// </summary>
        /// <param name="nPos">Position starts from 0 till 7</param>
        public static bool IsBitSet(byte b, byte nPos)
        {
            // A BitArray built from one byte puts the least significant bit at index 0, so b =
            // 0x05 gives true for positions 0 and 2. A position above 7 makes Get throw
            // ArgumentOutOfRangeException.
            return new BitArray(new[] { b }).Get(nPos);
        }

        /// <summary>
        /// Sets the bit on specified position at specified value
        /// </summary>
        /// <param name="nPos">Position starts from 0 till 7</param>
        public static byte BitSet(byte b, byte nPos, bool val)
        {
            // Example: b = 0x05, nPos = 1 and val = true set index 1, and ConvertToByte then
            // returns 0x07.
            BitArray bits = new BitArray(new[] { b });
            bits.Set(nPos, val);
            return ObnotecUtilities.ConvertToByte(bits);
        }

        /// <summary>
        /// Convert an array of 8 bits to a byte value.
        /// </summary>
        /// <param name="bits">Max size of the collection should be 8 bits</param>
        public static byte ConvertToByte(BitArray bits)
        {
            if (bits.Count > 8)
                throw new ArgumentException(Properties.Resources.NCConfiguration_Message0001);

            byte value = 0;

            // Index i becomes bit i of the result, matching BitArray's byte layout, so bits {true,
            // false, true} give 0x05 and an empty array gives 0. The & 0x07 keeps the shift inside
            // a byte.
            for (byte i = 0; i < bits.Count; i += 1)
            {
                if (bits[i])
                {
                    value |= (byte)(0x01 << (i & 0x07));
                }
            }

            return value;
        }

        public static int GetPMCValue(ushort _iHandle, PMCAddress _PmcDataReq, ref int _iVal)
        {
            int retCode = EW.OK;

            // The value is reset first, so a DataType not handled below returns 0 together with
            // EW.OK.
            _iVal = 0;

            ushort PMCSize;
            // We change the way the data is done, since some of them return different type of data
            switch (_PmcDataReq.DataType)
            {
                case EnumPMCDataType.BYTE:
                    // The buffer length passed is the struct size minus one plus DataSize bytes.
                    // The range ends at AddressStart + DataSize - 1, so DataSize 1 reads a single
                    // byte.
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(IODBPMC0)) - 1 + _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC0 ReadCollections = new IODBPMC0();

                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)_PmcDataReq.DataType, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize - 1), PMCSize, ReadCollections);
                    // Only the first element is copied, and it is copied whatever retCode says, so
                    // callers must check the return code before trusting _iVal.
                    _iVal = ReadCollections.cdata[0];
                    break;
                case EnumPMCDataType.WORD:
                    // The length is one short plus DataSize shorts. Unlike the byte case, the
                    // range end passed here is AddressStart + DataSize.
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(short)) + Marshal.SizeOf(typeof(short)) * _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC1 ReadCollections1 = new IODBPMC1();

                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)_PmcDataReq.DataType, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize), PMCSize, ReadCollections1);
                    _iVal = ReadCollections1.idata[0];
                    break;
                case EnumPMCDataType.LONG:
                    // This uses the same pattern with ints, and the range end passed is
                    // AddressStart + DataSize + 1.
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(int)) + Marshal.SizeOf(typeof(int)) * _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC2 ReadCollections2 = new IODBPMC2();

                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)_PmcDataReq.DataType, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize + 1), PMCSize, ReadCollections2);
                    _iVal = ReadCollections2.ldata[0];
                    break;
                case EnumPMCDataType.O:
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(IODBPMC0)) - 1 + _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC0 ReadCollections3 = new IODBPMC0();

                    // A bit address is read as a whole byte, then the bit at BitId is reported as
                    // 1 or 0. For example, byte 0x04 with BitId 2 yields 1.
                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)EnumPMCDataType.BYTE, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize - 1), PMCSize, ReadCollections3);

                    byte byte_value = ReadCollections3.cdata[0];
                    _iVal = IsBitSet(byte_value, (byte)_PmcDataReq.BitId) ? 1 : 0;

                    break;
            }


            return retCode;
        }

        public static int WritePMCValue(ushort _iHandle, PMCAddress _PmcDataReq, int _iVal)
        {
            int retCode = EW.OK;

            ushort PMCSize;
            // We change the way the data is done, since some of them return different type of data
            switch (_PmcDataReq.DataType)
            {
                // Only EnumPMCDataType.O jumps to the byte path; any other unlisted type writes
                // nothing and returns EW.OK.
                default:
                    if (_PmcDataReq.DataType != EnumPMCDataType.O)
                        break;
                    goto case EnumPMCDataType.BYTE;
                case EnumPMCDataType.BYTE:
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(IODBPMC0)) - 1 + _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC0 WriteCollections = new IODBPMC0();

                    // The current range is read into the buffer first, so the write sends back the
                    // existing contents with only the first element replaced. The read's return
                    // code is overwritten by the write's, and the write runs even if the read
                    // failed.
                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)EnumPMCDataType.BYTE, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize - 1), PMCSize, WriteCollections);

                    if (_PmcDataReq.DataType == EnumPMCDataType.O)
                    {
                        bool bSetBit = false;
                        // Any positive _iVal sets the bit, and zero or a negative value clears it.
                        // The other seven bits keep the values just read.
                        if (_iVal > 0)
                            bSetBit = true;
                        WriteCollections.cdata[0] = BitSet(WriteCollections.cdata[0], (byte)_PmcDataReq.BitId, bSetBit);
                    }
                    else
                    {
                        // The cast keeps only the low 8 bits, so 300 is written as 44.
                        WriteCollections.cdata[0] = (byte)_iVal;
                    }

                    retCode = FocasWrapper.pmc_wrpmcrng(_iHandle, PMCSize, WriteCollections);
                    break;
                case EnumPMCDataType.WORD:
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(short)) + Marshal.SizeOf(typeof(short)) * _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC1 WriteCollections1 = new IODBPMC1();

                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)_PmcDataReq.DataType, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize), PMCSize, WriteCollections1);

                    // The cast keeps only the low 16 bits, so 70000 is written as 4464.
                    WriteCollections1.idata[0] = (short)_iVal;

                    retCode = FocasWrapper.pmc_wrpmcrng(_iHandle, PMCSize, WriteCollections1);
                    break;
                case EnumPMCDataType.LONG:
                    PMCSize = (ushort)(Marshal.SizeOf(typeof(int)) + Marshal.SizeOf(typeof(int)) * _PmcDataReq.DataSize); //Get Only its size 
                    IODBPMC2 WriteCollections2 = new IODBPMC2();

                    retCode = FocasWrapper.pmc_rdpmcrng(_iHandle, (short)_PmcDataReq.AddressType, (short)_PmcDataReq.DataType, _PmcDataReq.AddressStart
                                 , (ushort)(_PmcDataReq.AddressStart + _PmcDataReq.DataSize + 1), PMCSize, WriteCollections2);

                    WriteCollections2.ldata[0] = _iVal;

                    retCode = FocasWrapper.pmc_wrpmcrng(_iHandle, PMCSize, WriteCollections2);
                    break;
            }
            return retCode;
        }


        /// <summary>
        /// Return the program number of current running program
        /// </summary>
        /// <param name="_Handle"></param>
        /// <param name="_ProgramName"></param>
        /// <returns></returns>
        public static short GetCurrentSelectedProgram(ushort _Handle, out string _ProgramName)
        {
            string sProgName = "";
            short retCode = EW.OK;
            StringBuilder strProgData = new StringBuilder();
            // Reserves room for the longest directory name plus file name and one extra character
            // before the library fills the builder.
            int lenProgData = strProgData.EnsureCapacity(List.MAX_PROG_DIRNAME + List.MAX_PROG_FILENAME + 1);

            // This call's return code is replaced by the directory lookups below, which run even
            // if this call fails.
            retCode = Program.cnc_exeprgname(_Handle, strProgData);

            string tmpPath = strProgData.ToString();

            try
            {
                // Splits the full path into a file name and a directory prefix; for example,
                // /DIR/O1234 gives tmp O1234 and path /DIR/.
                string tmp = new System.IO.FileInfo(tmpPath).Name;
                string path = tmpPath.Substring(0, tmpPath.Count() - tmp.Count());
                short j = 0;
                IDBPDFADIR idbpdfadir = new IDBPDFADIR();
                ODBPDFADIR odbpdfadir = new ODBPDFADIR();
                idbpdfadir.path = path;
                idbpdfadir.dummy = 1;
                idbpdfadir.req_num = 0;
                idbpdfadir.size_kind = 1;
                idbpdfadir.type = 1;
                // Walks the directory entries one request number at a time from 0 until an entry's
                // d_f matches the file name character for character. If none matches, the loop
                // ends only when cnc_pdf_dir returns an error, which leaves the name empty and
                // returns that error.
                do
                {
                    retCode = Directory.cnc_pdf_dir(_Handle, ref j, idbpdfadir, odbpdfadir);
                    if (retCode != EW.OK)
                        break;
                    idbpdfadir.req_num++;
                } while (!odbpdfadir.d_f.SequenceEqual(tmp));
                if (retCode == EW.OK)
                    sProgName = tmp;
            }
            catch
            {

            }

            // Any exception in the block above, such as FileInfo rejecting the path, is swallowed.
            // In that case the name is empty and retCode holds the last library result.
            _ProgramName = sProgName;

            return retCode;
        }

        /// <summary>
        /// Returns the number after a leading o, O, ',' or '%'; 0 when the name does not start
        /// that way.
        /// </summary>
        public static int GetProgramNumber(string _ProgramName)
        {
            int iProgNum = 0;
            // The character class also contains a comma. Only the digits right after the prefix
            // are taken, so O12.NC gives 12 and P100 gives 0.
            Match prefixMatch = new Regex("^[o,O,%]([0-9]+)").Match(_ProgramName);
            if (prefixMatch.Success)
            {
                // Convert.ToInt32 throws OverflowException for a digit run beyond int range, and a
                // null name makes Match throw; neither exception is caught here.
                iProgNum = Convert.ToInt32(prefixMatch.Groups[1].Value);
            }
            return iProgNum;
        }
    }
}
