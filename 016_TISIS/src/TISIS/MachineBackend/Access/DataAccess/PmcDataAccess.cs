/*
 * Reads and writes PMC data ranges, timer precision settings, address-range information and
 * data-table group definitions on a CNC, using a connection handle and the wrapper's native calls.
 * Each PMC range method first asks GetDataType for a type code and goes on only when that code is
 * 0. It then works out the end address and buffer length from the CncData's start address, its
 * element count and the element width of 4, 2 or 1 bytes. Range reads and GetTimerType throw a
 * localized exception on a non-zero status, while range writes return the status and SetTimerType
 * returns it as a Boolean. The address-range and data-table methods walk numbered body fields of
 * the wrapper structures by reflection and return null when a wrapper call fails.
 */
using TISIS.MachineBackend.Access.Exceptions;
using System;
using System.Collections.Generic;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Wrapper;


namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// The class has no fields, so its methods share no state; each call depends only on the handle
    /// and arguments it is given.
    /// </summary>
    public static class PmcDataAccess
    {
        #region PMC DATA

        /// <summary>
        /// Compares the element count with the numeric value of EnumPmcAddressType.Pc: a size above
        /// that value yields the SHORT code and any other size yields the INT code. Callers go on
        /// only when the returned code is 0 and throw otherwise, so the size decides whether a read
        /// or write is attempted at all.
        /// </summary>
        private static Int16 GetDataType(CncData _PmcData)
        {
            if (_PmcData.GetSize() > ((Int32)EnumPmcAddressType.Pc))
            {
                return ((Int16)FocasWrapper.OdbPmcType.IODBPMC_SHORT);
            }

            return ((Int16)FocasWrapper.OdbPmcType.IODBPMC_INT);
        }

        public static Int32[] ReadPmcIntValues(UInt16 _FocasConnectionHandle, CncData _PmcData)
        {
            Int16 dataType = GetDataType(_PmcData);

            // The same variable is reused below for the status of rdpmcrng, so 0 means success at
            // both checks.
            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_INT prmData = new FocasWrapperObnotec.IODBPMC_INT();
                Int32[] values = new Int32[_PmcData.GetSize()];

                // Each element takes 4 bytes, so the end address is start + 4 × size − 1 and the
                // length is 2 plus 4 per element; for address 100 and size 3 this gives an end of
                // 111 and a length of 14.
                dataType = FocasWrapperObnotec.rdpmcrng(_FocasConnectionHandle, ((Int16)_PmcData.GetAddressType()), ((Int16)_PmcData.GetDataType()),
                    _PmcData.GetAddress(), ((UInt16)(_PmcData.GetAddress() + 4 * _PmcData.GetSize() - 1)), ((UInt16)(2 + 4 * _PmcData.GetSize())), prmData);

                if (dataType == 0)
                {
                    // Only the first GetSize() entries of the wrapper buffer are copied out, and
                    // any other status throws with the CncData attached for context.
                    Array.Copy(prmData.ldatas, values, _PmcData.GetSize());
                    return values;
                }
                else
                {
                    throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while calling FocasWrapperTorno.rdpmcrng", dataType, _PmcData);
                }
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        public static Int16[] ReadPmcShortValues(UInt16 _FocasConnectionHandle, CncData _PmcData)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_SHORT prmData = new FocasWrapperObnotec.IODBPMC_SHORT();
                Int16[] values = new Int16[_PmcData.GetSize()];

                // With 2-byte elements, address 100 and size 3 give an end of 105 and a length of
                // 2 + 6 = 8.
                dataType = FocasWrapperObnotec.rdpmcrng(_FocasConnectionHandle, ((Int16)_PmcData.GetAddressType()), ((Int16)_PmcData.GetDataType()),
                    _PmcData.GetAddress(), ((UInt16)(_PmcData.GetAddress() + 2 * _PmcData.GetSize() - 1)), ((UInt16)(2 + 2 * _PmcData.GetSize())), prmData);

                if (dataType == 0)
                {
                    Array.Copy(prmData.idatas, values, _PmcData.GetSize());
                    return values;
                }
                else
                {
                    throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while calling FocasWrapperTorno.rdpmcrng", dataType, _PmcData);
                }
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        public static Byte[] ReadPmcByteValues(UInt16 _FocasConnectionHandle, CncData _PmcData)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_BYTE prmData = new FocasWrapperObnotec.IODBPMC_BYTE();
                Byte[] values = new Byte[_PmcData.GetSize()];

                // With 1-byte elements, address 100 and size 3 give an end of 102 and a length of
                // 5.
                dataType = FocasWrapperObnotec.rdpmcrng(_FocasConnectionHandle, ((Int16)_PmcData.GetAddressType()), ((Int16)_PmcData.GetDataType()),
                    _PmcData.GetAddress(), ((UInt16)(_PmcData.GetAddress() + _PmcData.GetSize() - 1)), ((UInt16)(2 + _PmcData.GetSize())), prmData);

                if (dataType == 0)
                {
                    Array.Copy(prmData.cdatas, values, _PmcData.GetSize());
                    return values;
                }
                else
                {
                    throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while calling FocasWrapperTorno.rdpmcrng", dataType, _PmcData);
                }
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        public static Boolean[] ReadPmcBoolValues(UInt16 _FocasConnectionHandle, CncData _PmcData)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_BYTE prmData = new FocasWrapperObnotec.IODBPMC_BYTE();
                Boolean[] values = new Boolean[_PmcData.GetSize()];

                // The range is read as bytes whatever data type the CncData reports, one byte per
                // element, and a single bit is taken from each byte.
                dataType = FocasWrapperObnotec.rdpmcrng(_FocasConnectionHandle, ((Int16)_PmcData.GetAddressType()), ((Int16)FocasWrapper.OdbPmcType.IODBPMC_BYTE),
                    _PmcData.GetAddress(), ((UInt16)(_PmcData.GetAddress() + _PmcData.GetSize() - 1)), ((UInt16)(2 + _PmcData.GetSize())), prmData);

                if (dataType == 0)
                {
                    for (Int32 cnt = 0; cnt < _PmcData.GetSize(); cnt++)
                    {
                        // An element is true when the configured bit is set in its byte; for bit 3
                        // the mask is 2^3 = 8, so a byte of 0x0C gives true and 0x04 gives false.
                        if ((prmData.cdatas[cnt] & (Int32)Math.Pow(2, Convert.ToInt32(_PmcData.GetBitNumber()))) == (Int32)Math.Pow(2, Convert.ToInt32(_PmcData.GetBitNumber())))
                        {
                            values[cnt] = true;
                        }
                        else
                        {
                            values[cnt] = false;
                        }
                    }
                    return values;
                }
                else
                {
                    throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while calling FocasWrapperTorno.rdpmcrng", dataType, _PmcData);
                }
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        /// <summary>
        /// Unlike the reads, the writes hand the wrpmcrng status back to the caller instead of
        /// throwing on it; only a non-zero code from GetDataType throws.
        /// </summary>
        public static Int16 WritePmcIntValues(UInt16 _FocasConnectionHandle, CncData _PmcData, Int32[] _Value)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_INT prmData = new FocasWrapperObnotec.IODBPMC_INT();
                prmData.type_a = ((Int16)_PmcData.GetAddressType());
                prmData.type_d = ((Int16)_PmcData.GetDataType());
                prmData.datano_s = (Int16)(_PmcData.GetAddress());
                // Start and end are stored in the buffer as Int16; for address 200 and size 2 the
                // end is 200 + 8 − 1 = 207 and the length passed below is 10.
                prmData.datano_e = (Int16)(_PmcData.GetAddress() + 4 * _PmcData.GetSize() - 1);

                // Copies GetSize() elements, so _Value must hold at least that many or Array.Copy
                // throws.
                Array.Copy(_Value, prmData.ldatas, _PmcData.GetSize());

                dataType = FocasWrapperObnotec.wrpmcrng(_FocasConnectionHandle, ((UInt16)(2 + 4 * _PmcData.GetSize())), prmData);
                return dataType;
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        public static Int16 WritePmcShortValues(UInt16 _FocasConnectionHandle, CncData _PmcData, Int16[] _Value)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_SHORT prmData = new FocasWrapperObnotec.IODBPMC_SHORT();
                prmData.type_a = ((Int16)_PmcData.GetAddressType());
                prmData.type_d = ((Int16)_PmcData.GetDataType());
                prmData.datano_s = (Int16)(_PmcData.GetAddress());
                // Two bytes per element: address 200 and size 2 give an end of 203 and a length of
                // 6.
                prmData.datano_e = (Int16)(_PmcData.GetAddress() + 2 * _PmcData.GetSize() - 1);

                Array.Copy(_Value, prmData.idatas, _PmcData.GetSize());

                dataType = FocasWrapperObnotec.wrpmcrng(_FocasConnectionHandle, ((UInt16)(2 + 2 * _PmcData.GetSize())), prmData);
                return dataType;
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        public static Int16 WritePmcByteValues(UInt16 _FocasConnectionHandle, CncData _PmcData, Byte[] _Value)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_BYTE prmData = new FocasWrapperObnotec.IODBPMC_BYTE();
                prmData.type_a = ((Int16)_PmcData.GetAddressType());
                prmData.type_d = ((Int16)_PmcData.GetDataType());
                prmData.datano_s = (Int16)(_PmcData.GetAddress());
                // One byte per element: address 200 and size 2 give an end of 201 and a length of
                // 4.
                prmData.datano_e = (Int16)(_PmcData.GetAddress() + 1 * _PmcData.GetSize() - 1);

                Array.Copy(_Value, prmData.cdatas, _PmcData.GetSize());

                dataType = FocasWrapperObnotec.wrpmcrng(_FocasConnectionHandle, ((UInt16)(2 + 1 * _PmcData.GetSize())), prmData);
                return dataType;
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }

        /// <summary>
        /// Changes one bit per byte and keeps the other bits: the current bytes are read first,
        /// each byte is rebuilt with only the configured bit set or cleared, and the whole range is
        /// written back in one call. If the read fails, its status is returned and nothing is
        /// written.
        /// </summary>
        public static Int16 WritePmcBoolValues(UInt16 _FocasConnectionHandle, CncData _PmcData, Boolean[] _Value)
        {
            Int16 dataType = GetDataType(_PmcData);

            if (dataType == 0)
            {
                FocasWrapperObnotec.IODBPMC_BYTE prmData = new FocasWrapperObnotec.IODBPMC_BYTE();
                dataType = FocasWrapperObnotec.rdpmcrng(_FocasConnectionHandle, ((Int16)_PmcData.GetAddressType()), ((Int16)FocasWrapper.OdbPmcType.IODBPMC_BYTE),
                    _PmcData.GetAddress(), ((UInt16)(_PmcData.GetAddress() + _PmcData.GetSize() - 1)), ((UInt16)(2 + _PmcData.GetSize())), prmData);

                if (dataType == 0)
                {
                    // A second buffer carries the write, so the bytes just read stay available as
                    // the source of the untouched bits.
                    FocasWrapperObnotec.IODBPMC_BYTE prmData2 = new FocasWrapperObnotec.IODBPMC_BYTE();
                    prmData2.type_a = ((Int16)_PmcData.GetAddressType());
                    prmData2.type_d = 9;
                    prmData2.datano_s = (Int16)(_PmcData.GetAddress());
                    prmData2.datano_e = (Int16)(_PmcData.GetAddress() + _PmcData.GetSize() - 1);

                    Int32 cnt = 0;

                    while (cnt < _PmcData.GetSize())
                    {
                        Byte byteMask = (Byte)(1 << Convert.ToInt32(_PmcData.GetBitNumber()));

                        // Each byte in the range gets the bit state of its own element of
                        // _Value, so _Value needs one element per byte.
                        if (_Value[cnt] == true)
                        {
                            // For bit 2 the mask is 4: a stored 0x11 becomes 0x15 when the element
                            // is true, and a stored 0x15 becomes 0x11 when it is false.
                            prmData2.cdatas[cnt] = Convert.ToByte(prmData.cdatas[cnt] | byteMask);
                        }
                        else
                        {
                            prmData2.cdatas[cnt] = Convert.ToByte(prmData.cdatas[cnt] & ~byteMask);
                        }

                        cnt += 1;
                    }

                    dataType = FocasWrapperObnotec.wrpmcrng(_FocasConnectionHandle, ((UInt16)(2 + _PmcData.GetSize())), prmData2);
                }

                // Returns either the failed read's status or the write's status; the caller cannot
                // tell from the value which of the two calls it came from.
                return dataType;
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while read PMC DataType", dataType, _PmcData);
            }
        }
        #endregion

        #region TIMER
        /// <summary>
        /// Reads the precision of a single timer by passing the same address as both start and end,
        /// then casts the raw value to EnumPmcTimerType.
        /// </summary>
        public static EnumPmcTimerType GetTimerType(UInt16 _FocasConnectionHandle, UInt16 _Address)
        {
            Int16 value = 0;

            Int16 dataType = FocasWrapperObnotec.rdtmrpre(_FocasConnectionHandle, _Address, _Address, ref value);

            if (dataType == 0)
            {
                return (EnumPmcTimerType)value;
            }
            else
            {
                throw ObnotecExceptionLocaliser.CreateObnotecException("Exception raised while calling FocasWrapperTorno.rdtmrpre", dataType);
            }
        }

        /// <summary>
        /// Writes a single timer's precision the same way, reporting any non-zero status as false
        /// instead of throwing.
        /// </summary>
        public static Boolean SetTimerType(UInt16 _FocasConnectionHandle, UInt16 _Address, EnumPmcTimerType _Precision)
        {
            Int16 value = ((Int16)_Precision);

            Int16 dataType = FocasWrapperObnotec.wrtmrpre(_FocasConnectionHandle, _Address, _Address, ref value);

            if (dataType == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Builds one PmcAddressRangeInfo per entry from body0 through body{datano}, so datano is
        /// an inclusive upper index and a datano of 2 gives three entries. Returns null when
        /// pmcrdinf fails or when any entry cannot be read; in that case the entries already
        /// collected are discarded.
        /// </summary>
        public static List<PmcAddressRangeInfo> ReadDataInformation(UInt16 _FocasConnectionHandle, EnumPmcAddressType _AddressType)
        {

            FocasWrapper.ODBPMCINF aux_buf = new FocasWrapper.ODBPMCINF();
            Int16 ret_val = FocasWrapperObnotec.pmcrdinf(_FocasConnectionHandle, ((Int16)_AddressType), aux_buf);
            if (ret_val == 0)
            {

                Int16 max_datano = aux_buf.datano;
                List<PmcAddressRangeInfo> infos = new List<PmcAddressRangeInfo>();
                try
                {

                    for (Int32 cont = 0; cont <= max_datano; cont += 1)
                    {
                        // Entries are looked up by field name through reflection; if no field has
                        // that name, GetField returns null, the GetValue call throws, and control
                        // goes to the catch below.
                        FocasWrapper.ODBPMCINF_info info_struct = (FocasWrapper.ODBPMCINF_info)(aux_buf.info.GetType().GetField("body" + cont).GetValue(aux_buf.info));
                        List<TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc.PmcAddressRangeInfo> rangeInfos = infos;
                        PmcAddressRangeInfo info = new PmcAddressRangeInfo();
                        info.SetStartAddress(info_struct.top_num);
                        info.SetEndAddress(info_struct.last_num);
                        // The range counts as input/output only when both of the two lowest
                        // attribute bits are set, so 3 or 7 qualify but 1 or 2 do not.
                        info.SetInputOutputProperty((info_struct.adr_attr & 3) == 3);
                        rangeInfos.Add(info);
                    }

                    return infos;

                }
                catch (Exception)
                {

                }
            }
            return null;
        }

        /// <summary>
        /// Places the groups into body2, body3 and so on in list order and sets datano_e to the
        /// group count. It then writes the structure with a length of 2 plus one per group and
        /// returns the wrapper's status unchanged.
        /// </summary>
        public static Int32 WriteGroupDataTable(UInt16 _FocasConnectionHandle, List<PmcGroupDataTable> _GroupsDataTable)
        {
            FocasWrapper.IODBPMCCNTL aux_buf = new FocasWrapper.IODBPMCCNTL();
            aux_buf.datano_s = 2;
            aux_buf.datano_e = ((Int16)_GroupsDataTable.Count);
            var fieldIndex = 2;
            using (List<PmcGroupDataTable>.Enumerator enumerator = _GroupsDataTable.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    PmcGroupDataTable groupDataTable = enumerator.Current;
                    // An exception while filling one group is swallowed, and fieldIndex still
                    // moves on below, so later groups keep their positions.
                    try
                    {
                        FocasWrapper.IODBPMCCNTL_info info_struct = (FocasWrapper.IODBPMCCNTL_info)(aux_buf.info.GetType().GetField("body" + fieldIndex).GetValue(aux_buf.info));
                        if(info_struct != null) {

                            info_struct.tbl_prm = groupDataTable.GetGroup();
                            info_struct.data_dsp = groupDataTable.GetName();
                            info_struct.data_type = ((Byte)groupDataTable.GetTableType());
                            // The stored size is one value's size times the number of values, for
                            // example 4 × 10 = 40; ReadDataTable divides it back to get the count.
                            info_struct.data_size = ((UInt16)(groupDataTable.GetSize() * groupDataTable.GetNumberOfValuesToRead()));
                        }
                    }
                    catch (Exception)
                    {

                    }
                    fieldIndex += 1;
                }
            }
            return FocasWrapperObnotec.wrpmcntl(_FocasConnectionHandle, ((Int16)(2 + 1 * _GroupsDataTable.Count)), aux_buf);
        }

        /// <summary>
        /// Asks the CNC for the number of data-table groups and then reads the group control
        /// structure, with a length of 2 plus 4 per group. Returns null if either call reports a
        /// non-zero status.
        /// </summary>
        public static List<PmcGroupDataTable> ReadDataTable(UInt16 _FocasConnectionHandle)
        {
            Int16 dataTableGroups=0;
            if(FocasWrapperObnotec.rdcntldt(_FocasConnectionHandle, ref dataTableGroups) == 0){
                FocasWrapper.IODBPMCCNTL aux_buf = new FocasWrapper.IODBPMCCNTL();
                if (FocasWrapperObnotec.rdpmcntl(_FocasConnectionHandle, ((Int16)FocasWrapper.EnumOdbPmcCtrl.Data_Table_Control), dataTableGroups, ((Int16)(2 + 4 * dataTableGroups)), aux_buf) == 0)
                {
                    var groups = new List<PmcGroupDataTable>();
                    // Groups are read from body2 through body{dataTableGroups + 1}, matching
                    // the indexing used in WriteGroupDataTable.
                    for (Int32 cont = 2; cont <= dataTableGroups + 1; cont += 1)
                    {
                        // An exception while building one group drops only that group, so the
                        // returned list can be shorter than dataTableGroups.
                        try
                        {


                            FocasWrapper.IODBPMCCNTL_info info_struct = (FocasWrapper.IODBPMCCNTL_info)(aux_buf.info.GetType().GetField("body" + cont).GetValue(aux_buf.info));
                            Byte tableType = info_struct.data_type;
                            // The table type read from the CNC picks both the size of one value
                            // and, below, the kind of group object that is created.
                            Int32 tableTypeSize = FocasWrapper.OdbPmcCTypeTableToSize((EnumPmcDataTableType)tableType);

                            PmcGroupDataTable tableData = PmcGroupDataTableLocaliser.CreatePmcGroupDataTable((EnumPmcDataTableType)(tableType));


                            tableData.SetName(info_struct.data_dsp);
                            // The value count is data_size divided by the type size; a data_size
                            // of 40 with a type size of 4 gives 10 values.
                            tableData.SetNumberOfValuesToRead(((UInt16)(info_struct.data_size / tableTypeSize)));
                            tableData.SetGroup(info_struct.tbl_prm);
                            PmcGroupDataTable groupData = tableData;
                            // Every group read from the table is marked as not input/output,
                            // whatever the CNC holds.
                            groupData.SetInputOutputProperty(false);
                            groups.Add(groupData);
                        }
                        catch (Exception)
                        {

                        }
                    }
                    return groups;
                }
            }
            return null;
        }
    }
}
