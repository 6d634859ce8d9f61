/*
 * Reads and writes machine parameters over a connection handle through the wrapper's PMC range
 * calls, converting between typed arrays and the fixed buffer structures those calls fill. Each
 * read and write first passes its CncData through GetFormat, which turns away more than eight
 * rows, then sizes the transfer as the buffer header DATA plus the element width times Row. Reads
 * throw through FocasWarningExceptionHandler on a nonzero code, apart from code 3 in the stepped
 * real format, while most writes hand the wrapper's code back to the caller. Real values travel as
 * an integer with a decimal exponent, and bool values as a single bit of each byte. Separate
 * methods read parameter metadata and the parameter number range.
 */
using TISIS.MachineBackend.Access.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Access.Data.Enum;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using Obnotec.TISIS.MachineBackend.Wrapper;
using FWTor = Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapperObnotec;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// All members are static and the class holds no fields, so each call depends only on the
    /// handle and the CncData passed in.
    /// </summary>
    public static class ParametersAccess
    {
        /// <summary>
        /// Checks that the number of rows fits in the data buffer; returns 0 when it does.
        /// </summary>
        private static short GetFormat(CncData _ParameterParam)
        {  
            // Row above 8 returns 2, and every caller passes that nonzero value to the exception
            // handler instead of calling the wrapper. Row 8 or below, zero included, gives 0.
            if (_ParameterParam.Row > 8)
            {
                return 2; 
            }
            
            return 0;
        }
        /// <summary>
        /// Reads Row 32-bit values starting at Data1 of the parameter in Element, or throws. The
        /// first throw names the wrapper call and the second names GetFormat, so the message shows
        /// which step failed.
        /// </summary>
        public static int[] ReadParamIntValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_INT();

                var ret = new int[_ParameterParam.Row];

                // The length is the header plus four bytes per int. For example, Row 3 asks for
                // DATA + 12 bytes, and the cast to short is safe because Row is at most 8.
                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 4 * _ParameterParam.Row), data);
                if (FormatNumber == 0)
                {
                    // Only the first Row entries of the fixed ldatas buffer are copied out, so the
                    // returned array length equals Row.
                    Array.Copy(data.ldatas, ret, _ParameterParam.Row);
                    return ret;
                }
                throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same flow as ReadParamIntValues, but with 16-bit values read from idatas and two bytes
        /// per row in the length.
        /// </summary>
        public static short[] ReadParamShortValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_SHORT();

                var ret = new short[_ParameterParam.Row];

                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 2 * _ParameterParam.Row), data);
                if (FormatNumber == 0)
                {
                    Array.Copy(data.idatas, ret, _ParameterParam.Row);
                    return ret;
                }
                throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same flow with one byte per row, copied from cdatas.
        /// </summary>
        public static byte[] ReadParamByteValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_BYTE();

                var ret = new byte[_ParameterParam.Row];

                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);
                if (FormatNumber == 0)
                {
                    Array.Copy(data.cdatas, ret, _ParameterParam.Row);
                    return ret;
                }
                throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same flow as the byte read, but the buffer type exposes cdatas as signed bytes, so
        /// values above 127 come back negative.
        /// </summary>
        public static sbyte[] ReadParamSignedByteValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_SBYTE();

                var ret = new sbyte[_ParameterParam.Row];

                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);
                if (FormatNumber == 0)
                {
                    Array.Copy(data.cdatas, ret, _ParameterParam.Row);
                    return ret;
                }
                throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Reads one byte per row and reports a single bit of each byte. The low four bits of
        /// DataType pick that bit.
        /// </summary>
        public static bool[] ReadParamBoolValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                // The plain byte buffer is used here, so the wire layout and length match
                // ReadParamByteValues.
                var data = new FWTor.IODBPSD_BYTE();

                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);
                if (FormatNumber == 0)
                {
                    bool[] ret = new bool[_ParameterParam.Row];

                    for (int i = 0; i < _ParameterParam.Row; i++)
                    {
                        // A row is true only when its chosen bit is set. For example, DataType
                        // 0x13 gives bit 3 and mask 8, so a byte of 0x0A yields true and a byte of
                        // 0x02 yields false.
                        if ((data.cdatas[i] & (1 << (_ParameterParam.DataType & 0x0f))) == (1 << (_ParameterParam.DataType & 0x0f)))
                        {
                            ret[i] = true;
                        }
                        else
                        {
                            ret[i] = false;
                        }
                    }

                    return ret;
                }
                throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Returns each row as prm_val divided by 10 to the power dec_val. For example, prm_val
        /// 12345 with dec_val 3 gives 12.345. PARAM_FMT_2 uses a stepped read, one number at a
        /// time, and every other format uses a single block read.
        /// </summary>
        public static double[] ReadParamRealValues(ushort _FocasConnectionHandle, CncData _ParameterParam)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_REAL();

                var ret = new double[_ParameterParam.Row];
                if (_ParameterParam.Data1 == (short)EnumParameterCncDataFormats.PARAM_FMT_2)
                {
                    // In this format, numbers start at 1024 and are read one at a time, stepping
                    // by 8. The loop ends on any nonzero code, once every row is filled, or once
                    // the number reaches 1024 + 256 = 1280.
                    short prm = 1024;
                    do
                    {
                        // Each call reads one entry with the running number prm in place of Data1,
                        // and the result always lands in rdata1.
                        FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element, prm, 1, data);
                        if (FormatNumber == 0)
                        {
                            // The row index is the step count. 1024 fills ret[0], 1032 fills
                            // ret[1], and so on.
                            ret[(prm - 1024) / 8] = data.rdatas.rdata1.prm_val / Math.Pow(10, data.rdatas.rdata1.dec_val);
                            prm += 8;
                        }
                        else if (FormatNumber != 3)//odbptn_err
                        {
                            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
                        }

                        if (prm >= 1024 + 256 || (prm - 1024) / 8 >= ret.Length)
                        {
                            break;
                        }
                    } while (FormatNumber == 0);
                }
                else
                {
                    // The block read asks for the header plus eight bytes per row and fills the
                    // rdata1 to rdata8 slots in order.
                    FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                        _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 8 * _ParameterParam.Row), data);
                    if (FormatNumber == 0)
                    {
                        // The slots are separate fields rather than an array, so each is unpacked
                        // behind its own Row check. Rows past Row are never touched, and Row is at
                        // most 8, which matches the eight slots.
                        if (_ParameterParam.Row >= 1)
                        {
                            ret[0] = data.rdatas.rdata1.prm_val / Math.Pow(10, data.rdatas.rdata1.dec_val);
                        }

                        if (_ParameterParam.Row >= 2)
                        {
                            ret[1] = data.rdatas.rdata2.prm_val / Math.Pow(10, data.rdatas.rdata2.dec_val);
                        }

                        if (_ParameterParam.Row >= 3)
                        {
                            ret[2] = data.rdatas.rdata3.prm_val / Math.Pow(10, data.rdatas.rdata3.dec_val);
                        }

                        if (_ParameterParam.Row >= 4)
                        {
                            ret[3] = data.rdatas.rdata4.prm_val / Math.Pow(10, data.rdatas.rdata4.dec_val);
                        }

                        if (_ParameterParam.Row >= 5)
                        {
                            ret[4] = data.rdatas.rdata5.prm_val / Math.Pow(10, data.rdatas.rdata5.dec_val);
                        }

                        if (_ParameterParam.Row >= 6)
                        {
                            ret[5] = data.rdatas.rdata6.prm_val / Math.Pow(10, data.rdatas.rdata6.dec_val);
                        }

                        if (_ParameterParam.Row >= 7)
                        {
                            ret[6] = data.rdatas.rdata7.prm_val / Math.Pow(10, data.rdatas.rdata7.dec_val);
                        }

                        if (_ParameterParam.Row >= 8)
                        {
                            ret[7] = data.rdatas.rdata8.prm_val / Math.Pow(10, data.rdatas.rdata8.dec_val);
                        }
                    }
                    else
                    {
                        throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
                    }
                }
                // Both paths reach this return only after a code of 0 or, in the stepped path,
                // code 3.
                return ret;
            }
            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(FocasWrapperObnotec.pmc_rdiodbpsd)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Read machines parameter info
        /// </summary>
        public static List<CncParameterInfo> ReadParamInfo(ushort _FocasConnectionHandle, short _ParameterNumber, short _NumberParameterToRead)
        {
            // The requested count is capped first by the number of parameters and then by 20. For
            // example, a request of 50 with 30 parameters reads 20 entries.
            int min = GetTotalNumberParameters(_FocasConnectionHandle);
            // GetTotalNumberParameters returns 0 when its query fails, and in that case any
            // positive request is cut to 0 entries.
            if (_NumberParameterToRead > min)
            {
                _NumberParameterToRead = (short)min;
            }

            if (_NumberParameterToRead > 20)
            {
                _NumberParameterToRead = 20;
            }
            // A separate copy is passed by reference, because the wrapper writes back the count it
            // actually returned. The loop below runs over that count, not over the request.
            short parameterNumberToRead = _NumberParameterToRead;
            // These are also passed by reference. On return, parameterNumberPrevInit becomes the
            // PreviousParameter of the first entry, and parameterNumberPrevEnd becomes the
            // NextParameter of the last one.
            short parameterNumberPrevInit = (short)(_ParameterNumber - 1);//numero de parametro anterior
            short parameterNumberPrevEnd = (short)(_ParameterNumber + 1);//numero de parametro posterior

            FWTor.ODBPARAIF2 info_buf2 = new FWTor.ODBPARAIF2();

            if (FocasWrapperObnotec.cnc_rdparaif2(_FocasConnectionHandle, _ParameterNumber, 
                ref parameterNumberToRead, ref parameterNumberPrevInit, ref parameterNumberPrevEnd, info_buf2) == 0)
            {
                // The entries form a doubly linked chain. For example, numbers 10, 20 and 30 with
                // 5 before them and 40 after them get Previous values 5, 10 and 20 and Next values
                // 20, 30 and 40.
                List<CncParameterInfo> cncParameterInfo = new List<CncParameterInfo>();
                int paramAct = 1;
                short paramPrev = parameterNumberPrevInit;
                for (int i = 0; i < parameterNumberToRead; i++)
                {
                    try
                    {
                        // Entries are fetched by reflection from fields named info1, info2 and so
                        // on. paramAct advances even when an entry throws.
                        FWTor.ODBPARAIF2_info info_buf = (FWTor.ODBPARAIF2_info)info_buf2.GetType().GetField(string.Format("info{0}", paramAct)).GetValue(info_buf2);

                        EnumPmcDataType paramSize;
                        // The size code maps 0 to Byte, 1 to Word, 2 to Long and 3 to Bool. Code 4
                        // and any unknown code fall back to Byte.
                        switch (info_buf.size)
                        {  
                            case 0:
                                paramSize = EnumPmcDataType.Byte;
                                break;
                            case 1:
                                paramSize = EnumPmcDataType.Word;
                                break;
                            case 2:
                                paramSize = EnumPmcDataType.Long;
                                break;
                            case 3:
                                paramSize = EnumPmcDataType.Bool;
                                break;
                            case 4:
                                paramSize = EnumPmcDataType.Byte;
                                break;
                            default:
                                paramSize = EnumPmcDataType.Byte;
                                break;
                        }

                        EnumParameterArrangeType paramArray = (EnumParameterArrangeType)info_buf.array;

                        // Only the first int holds others, so the BitArray's bits 0 to 31 mirror
                        // that value. For example, others of 2 gives RestrictedWriteAccess false
                        // and ParameterUnknown true.
                        var attribute = new int[2];
                        attribute[0] = info_buf.others;
                        BitArray paramAttribute = new BitArray(attribute);

                        cncParameterInfo.Add(new CncParameterInfo
                        {
                            ParameterNumber = (ushort)info_buf.prm_no,
                            ParameterSize = paramSize,
                            ParameterArrangement = paramArray,
                            RestrictedWriteAccess = paramAttribute[0],
                            ParameterUnknown = paramAttribute[1],
                            PreviousParameter = (ushort)paramPrev
                        });

                        paramPrev = info_buf.prm_no;

                        // Each new entry fills in the NextParameter of the entry before it. The
                        // first entry has no earlier entry to update.
                        if (i > 0)
                        {
                            cncParameterInfo[i - 1].NextParameter = (ushort)info_buf.prm_no;
                        }
                    }
                    catch (Exception)
                    {
                    }
                    paramAct = paramAct + 1;
                }
                if (cncParameterInfo.Count > 0)
                {
                    // The last entry's NextParameter comes from the value the wrapper wrote back,
                    // not from any entry in the list.
                    cncParameterInfo.Last().NextParameter = (ushort)parameterNumberPrevEnd;
                }
                return cncParameterInfo;
            }

            // Null signals a failed wrapper call. A successful call can still give an empty list.
            return null;
        }

        /// <summary>
        /// Asks for a single entry. It returns null both when the call fails and when the list
        /// comes back empty, because FirstOrDefault yields null for an empty list.
        /// </summary>
        public static CncParameterInfo ReadParamInfo(ushort _FocasConnectionHandle, short _ParameterNumber)
        {
            var cncParameterInfo = ReadParamInfo(_FocasConnectionHandle, _ParameterNumber, 1);

            if (cncParameterInfo == null)
            {
                return null;
            }

            return cncParameterInfo.FirstOrDefault();
        }

        /// <summary>
        /// Each of these three public methods makes its own cnc_rdparanum call, so reading min, max
        /// and total together costs three round trips.
        /// </summary>
        public static int GetMinimumParameterNumber(ushort _FocasConnectionHandle)
        {
            return GetParametersNumberValue(_FocasConnectionHandle);
        }

        public static int GetMaximumParameterNumber(ushort _FocasConnectionHandle)
        {
            return GetParametersNumberValue(_FocasConnectionHandle, 1);
        }

        public static int GetTotalNumberParameters(ushort _FocasConnectionHandle)
        {
            return GetParametersNumberValue(_FocasConnectionHandle, 2);
        }

        /// <summary>
        /// Option 0 returns para_min, 1 returns para_max, and any other value returns total_no. A
        /// failed call returns 0, which callers cannot tell apart from a real 0.
        /// </summary>
        private static int GetParametersNumberValue(ushort _FocasConnectionHandle, byte _QueryOption = 0)
        {
            FocasWrapper.ODBPARANUM ret_buf = new FocasWrapper.ODBPARANUM();

            if (FocasWrapperObnotec.cnc_rdparanum(_FocasConnectionHandle, ret_buf) == 0)
            {
                if (_QueryOption == 0)
                {
                    return ret_buf.para_min;
                }
                else if (_QueryOption == 1)
                {
                    return ret_buf.para_max;
                }

                return ret_buf.total_no;
            }

            return 0;
        }

        /// <summary>
        /// Copies the first Row values into the buffer along with Element and Data1, then writes
        /// them in one call. Array.Copy throws an ArgumentException when _Value has fewer than Row
        /// items. The wrapper's code is returned rather than thrown.
        /// </summary>
        public static short WriteParamIntValues(ushort _FocasConnectionHandle, CncData _ParameterParam, int[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_INT();

                data.datano = _ParameterParam.Element;
                data.type = _ParameterParam.Data1;

                Array.Copy(_Value, data.ldatas, _ParameterParam.Row);
                // The length here is header plus four bytes per row, the same as the matching
                // read, so a value read and then written back covers the same range.
                FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 4 * _ParameterParam.Row), data);
                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same as WriteParamIntValues, but with two bytes per value in idatas.
        /// </summary>
        public static short WriteParamShortValues(ushort _FocasConnectionHandle, CncData _ParameterParam, short[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_SHORT();

                data.datano = _ParameterParam.Element;
                data.type = _ParameterParam.Data1;

                Array.Copy(_Value, data.idatas, _ParameterParam.Row);
                FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 2 * _ParameterParam.Row), data);

                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same write flow with one byte per value in cdatas.
        /// </summary>
        public static short WriteParamByteValues(ushort _FocasConnectionHandle, CncData _ParameterParam, byte[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_BYTE();

                data.datano = _ParameterParam.Element;
                data.type = _ParameterParam.Data1;

                Array.Copy(_Value, data.cdatas, _ParameterParam.Row);
                FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);

                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Same write flow with signed bytes, which are stored as the same single bytes on the
        /// wire.
        /// </summary>
        public static short WriteParamSignedByteValues(ushort _FocasConnectionHandle, CncData _ParameterParam, sbyte[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_SBYTE();

                data.datano = _ParameterParam.Element;
                data.type = _ParameterParam.Data1;

                Array.Copy(_Value, data.cdatas, _ParameterParam.Row);
                FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);

                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Read, modify, then write. The current bytes are read first so that only the chosen bit
        /// of each byte changes and the other seven bits keep their values.
        /// </summary>
        public static short WriteParamBoolValues(ushort _FocasConnectionHandle, CncData _ParameterParam, bool[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_BOOL();

                FormatNumber = FocasWrapperObnotec.pmc_rdiodbpsd(_FocasConnectionHandle, _ParameterParam.Element,
                    _ParameterParam.Data1, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data);

                // When the read returns a nonzero code, nothing is written and that code is
                // returned as is.
                if (FormatNumber == 0)
                {
                    // A second buffer carries the write, with the header fields set from Element
                    // and Data1. The first buffer keeps the original bytes as read.
                    var data2 = new FWTor.IODBPSD_BOOL();

                    data2.datano = _ParameterParam.Element;
                    data2.type = _ParameterParam.Data1;

                    for (int i = 0; i < _ParameterParam.Row; i++)
                    {
                        if (_Value[i] == true)
                        {
                            // Setting ORs in the mask and clearing ANDs with its complement. For
                            // example, a byte of 0x0A with bit 0 set becomes 0x0B, and with bit 3
                            // cleared it becomes 0x02.
                            data2.cdatas[i] = (byte)(data.cdatas[i] | (1 << (_ParameterParam.DataType & 0x0f)));
                        }
                        else
                        {
                            data2.cdatas[i] = (byte)(data.cdatas[i] & ~(1 << (_ParameterParam.DataType & 0x0f)));
                        }
                    }

                    FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 1 * _ParameterParam.Row), data2);
                }

                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }

        /// <summary>
        /// Stores each double as prm_val with a dec_val exponent equal to Decimals. For example,
        /// 12.5 with Decimals 2 is sent as 1250 with exponent 2, which the real read turns back
        /// into 12.5.
        /// </summary>
        public static short WriteParamRealValues(ushort _FocasConnectionHandle, CncData _ParameterParam, double[] _Value)
        {
            short FormatNumber = GetFormat(_ParameterParam);

            if (FormatNumber == 0)
            {
                var data = new FWTor.IODBPSD_REAL();

                data.datano = _ParameterParam.Element;

                if (_ParameterParam.Data1 == (short)EnumParameterCncDataFormats.PARAM_FMT_2)
                {
                    short prm = 1024;

                    // dec_val is set once before the loop, since every stepped write reuses rdata1
                    // and only prm_val and type change between calls.
                    data.rdatas.rdata1.dec_val = _ParameterParam.Decimals;
                    do
                    {
                        // The product goes through decimal, then the cast to int truncates toward
                        // zero. For example, 1.2349 with 3 decimals stores 1234, not 1235, and 1.001
                        // stores 1001. Values whose scaled size exceeds the int range throw.
                        data.rdatas.rdata1.prm_val = (int)(decimal)(_Value[(prm - 1024) / 8] * Math.Pow(10, _ParameterParam.Decimals));
                        // type carries the running number, so each call writes the entry that the
                        // stepped read would fetch at the same prm.
                        data.type = prm;

                        FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, 1024, data);
                        if (FormatNumber == 0)
                        {
                            // As in the read, code 3 ends the loop without an error and leaves the
                            // rest of _Value unwritten. Any other nonzero code throws a plain
                            // Exception instead of going through the handler.
                            prm += 8;
                        }
                        else if (FormatNumber != 3)//odbptn_err
                        {
                            throw new Exception();
                        }

                        if (prm >= 1024 + 256 || (prm - 1024) / 8 >= _ParameterParam.Row)
                        {
                            break;
                        }
                    } while (FormatNumber == 0);
                }
                else
                {
                    // Each slot below is filled behind its own Row check, using the same decimal
                    // conversion and truncation as the stepped loop. Slots past Row keep their
                    // default values.
                    data.type = _ParameterParam.Data1;
                    if (_ParameterParam.Row >= 1)
                    {
                        data.rdatas.rdata1.prm_val = (int)(decimal)(_Value[0] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata1.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 2)
                    {
                        data.rdatas.rdata2.prm_val = (int)(decimal)(_Value[1] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata2.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 3)
                    {
                        data.rdatas.rdata3.prm_val = (int)(decimal)(_Value[2] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata3.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 4)
                    {
                        data.rdatas.rdata4.prm_val = (int)(decimal)(_Value[3] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata4.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 5)
                    {
                        data.rdatas.rdata5.prm_val = (int)(decimal)(_Value[4] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata5.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 6)
                    {
                        data.rdatas.rdata6.prm_val = (int)(decimal)(_Value[5] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata6.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 7)
                    {
                        data.rdatas.rdata7.prm_val = (int)(decimal)(_Value[6] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata7.dec_val = _ParameterParam.Decimals;
                    }

                    if (_ParameterParam.Row >= 8)
                    {
                        data.rdatas.rdata8.prm_val = (int)(decimal)(_Value[7] * Math.Pow(10, _ParameterParam.Decimals));
                        data.rdatas.rdata8.dec_val = _ParameterParam.Decimals;
                    }

                    // One block write covers header plus eight bytes per row, mirroring the block
                    // read. Its code is returned to the caller.
                    FormatNumber = FocasWrapperObnotec.pmc_wrpmcrng(_FocasConnectionHandle, (short)(FWTor.IODBPSD.DATA + 8 * _ParameterParam.Row), data);
                }

                // In the stepped path this returns 0 when the loop ended on the row count or the
                // 1280 limit, and 3 when it ended on code 3.
                return FormatNumber;
            }

            throw FocasWarningExceptionHandler.HandleApiErrorCode($"Failed in {nameof(ParametersAccess)}: {nameof(GetFormat)}", FormatNumber, _ParameterParam);
        }
    }
}
