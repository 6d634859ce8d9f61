/*
 * Reads diagnostic data from a CNC through the FOCAS wrapper calls and turns the raw result
 * structures into managed arrays or info objects. Each typed Read method first asks
 * GetVariableTypeFromDiagnosticNumber for a type code and goes on only when that code is 0. It
 * then sizes the request from the CncData count, calls the matching wrapper read, and copies or
 * decodes the result, throwing FwTisisException with the failing code otherwise. ReadParamInfo
 * clamps the requested count using the totals from ReadDiagnosticTypeNumber, then turns each
 * entry's type bits into a CncParameterDiagnosticInfo linked to its neighbours by previous and
 * next numbers. The class holds no state, and every call takes the connection handle from the
 * caller.
 */
using TISIS.MachineBackend.Access.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.MachineBackend.Wrapper;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapperObnotec;
using TISIS.MachineBackend.Common.Data;
using TISIS.MachineBackend.Common.Enums;
using TISIS.MachineBackend.Access.Data.CncParameterDatas.Parameters;
using TISIS.MachineBackend.Access.Data.Enum;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// Diagnostic data access
    /// </summary>
    public static class DiagnosticsAccess
    {
        /// <summary>
        /// Return the variable type to read for reading given diagnostic parameters
        /// </summary>
        /// <param name="_DiagnosticParam">Diagnostic wetaining axis number, axis nukber, read length</param>
        /// <returns></returns>
        private static Int16 GetVariableTypeFromDiagnosticNumber(CncData _DiagnosticParam)
        {
            // Picks Constants.ODBDGN_INT when the requested count exceeds
            // Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1, otherwise Constants.ODBDGN_REAL. Every public
            // Read method continues only when this result is 0; any other value becomes the error
            // code passed to FwTisisException.
            Int16 sReadType = _DiagnosticParam.GetTotalDataToRead() > Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 ?
                Constants.ODBDGN_INT :
                Constants.ODBDGN_REAL;
            // The result depends only on the count from GetTotalDataToRead, not on the diagnostic
            // number or the axis.
            return sReadType;
        }

        /// <summary>
        /// Reads an array of integers in the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle"></param>
        /// <param name="_DiagnosticParam">Diagnostic wetaining axis number, axis nukber, read length</param>
        /// <returns></returns>
        public static int[] ReadDiagnosIntValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            // A nonzero type code skips the read entirely and falls through to the throw at the
            // end, with this code as the reported error.
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);

            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_INT sDiagIntValues = new FocasWrapperObnotec.ODBDGN_INT();
                // The result array has exactly the requested count, so callers get one element per
                // requested value and nothing more.
                Int32[] arrValues = new int[_DiagnosticParam.GetTotalDataToRead()];

                // The request length is Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 times one more than
                // the count; for a count of 3 it is that constant times 4. The cast to Int16
                // truncates a product too large for 16 bits.
                Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 * _DiagnosticParam.GetTotalDataToRead());

                // The wrapper's return code overwrites the type code, so the same variable carries
                // whichever error ends the method.
                sReadType = ReadDiagnos(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                    _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagIntValues);

                if (sReadType == 0) //No errors
                {
                    // Only the first GetTotalDataToRead elements of ldatas are copied. Array.Copy
                    // throws ArgumentException if ldatas holds fewer elements than that.
                    Array.Copy(sDiagIntValues.ldatas, arrValues, _DiagnosticParam.GetTotalDataToRead());
                    return arrValues;
                }
            }

            // Reached either when the type check failed or when the wrapper returned a nonzero
            // code; the exception carries the name of this method and the parameter set.
            throw new FwTisisException("ReadDiagnosIntValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads an array of shorts in the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle"></param>
        /// <param name="_DiagnosticParam">Diagnostic wetaining axis number, axis nukber, read length</param>
        /// <returns></returns>
        public static Int16[] ReadDiagnosShortValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            // Same gate as the int reader: only a type code of 0 lets the short read proceed.
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);

            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_SHORT sDiagShortValues = new FocasWrapperObnotec.ODBDGN_SHORT();
                Int16[] arrValues = new Int16[_DiagnosticParam.GetTotalDataToRead()];

                // The length formula is the same as for the int reader, even though each element
                // here is an Int16.
                Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 * _DiagnosticParam.GetTotalDataToRead());

                // ReadDiagnosShort fills idatas in sDiagShortValues; its return code replaces the
                // type code for the success test below.
                sReadType = FocasWrapperObnotec.ReadDiagnosShort(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                    _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagShortValues);

                if (sReadType == 0) //No errors
                {
                    // Copies the requested number of Int16 values out of idatas in order.
                    Array.Copy(sDiagShortValues.idatas, arrValues, _DiagnosticParam.GetTotalDataToRead());
                    return arrValues;
                }
            }

            // Thrown for a failed type check or a nonzero read code, whichever set sReadType last.
            throw new FwTisisException("ReadDiagnosShortValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads a byte array from the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle">FOCAS connection handle</param>
        /// <param name="_DiagnosticParam"></param>
        /// <returns></returns>
        public static byte[] ReadDiagnosByteValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            // The byte, signed-byte and bool readers all use ReadDiagnosByte and differ only in
            // how they convert cdatas afterwards.
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);
            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_BYTE sDiagValues = new FocasWrapperObnotec.ODBDGN_BYTE();
                byte[] arrValues = new byte[_DiagnosticParam.GetTotalDataToRead()];

                // Uses the same length formula as the other integer readers, scaled by the count.
                Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 * _DiagnosticParam.GetTotalDataToRead());

                sReadType = FocasWrapperObnotec.ReadDiagnosByte(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                    _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagValues);

                if (sReadType == 0) //No errors
                {
                    // Array.Copy keeps each byte value unchanged in the result.
                    Array.Copy(sDiagValues.cdatas, arrValues, _DiagnosticParam.GetTotalDataToRead());
                    return arrValues;
                }
            }
            throw new FwTisisException("ReadDiagnosByteValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads a sbyte array from the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle">FOCAS connection handle</param>
        /// <param name="_DiagnosticParam"></param>
        /// <returns></returns>
        public static sbyte[] ReadDiagnosSignedByteValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);
            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_BYTE sDiagValues = new FocasWrapperObnotec.ODBDGN_BYTE();
                // The signed reader shares the byte structure and reinterprets its bytes rather
                // than converting their values.
                sbyte[] arrValues = new sbyte[_DiagnosticParam.GetTotalDataToRead()];

                Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 * _DiagnosticParam.GetTotalDataToRead());

                sReadType = FocasWrapperObnotec.ReadDiagnosByte(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                    _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagValues);

                if (sReadType == 0) //No errors
                {
                    // Buffer.BlockCopy counts bytes, and both arrays have one-byte elements, so
                    // the length equals the element count. Raw bits are kept: a byte of 200
                    // arrives as the sbyte -56.
                    Buffer.BlockCopy(sDiagValues.cdatas, 0, arrValues, 0, _DiagnosticParam.GetTotalDataToRead());
                    return arrValues;
                }
            }
            throw new FwTisisException("ReadDiagnosSignedByteValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads a bool array from the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle">Focas connection handle</param>
        /// <param name="_DiagnosticParam">Diagnostic wetaining axis number, axis nukber, read length</param>
        /// <returns></returns>
        public static bool[] ReadDiagnosBoolValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            // Each byte of cdatas becomes one bool, taken from the same bit position in every
            // byte.
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);

            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_BYTE sDiagBoolValues = new FocasWrapperObnotec.ODBDGN_BYTE();
                Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 * _DiagnosticParam.GetTotalDataToRead());

                sReadType = FocasWrapperObnotec.ReadDiagnosByte(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                    _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagBoolValues);

                if (sReadType == 0) //No errors
                {
                    // The bool array is created only after a successful read; slots the loop does
                    // not visit stay false.
                    bool[] arrValues = new bool[_DiagnosticParam.GetTotalDataToRead()];
                    // The loop starts at index Constants.BIT_1 and steps by the same constant, so
                    // slots below that start index are never written.
                    for (int i = Constants.BIT_1; i < _DiagnosticParam.GetTotalDataToRead(); i += Constants.BIT_1)
                    {
                        // The mask is Constants.BIT_1 shifted left by the bit position ANDed with
                        // Constants.BIT_3. The slot is true only when every bit of that mask is
                        // set in the byte at index i.
                        if ((sDiagBoolValues.cdatas[i] & (Constants.BIT_1 << (_DiagnosticParam.GetBitPosition() & Constants.BIT_3)))
                             == (Constants.BIT_1 << (_DiagnosticParam.GetBitPosition() & Constants.BIT_3)))
                        {
                            // The condition compares a constant with itself, so this branch stores
                            // true.
                            arrValues[i] = Constants.BIT_1 == Constants.BIT_1 ? true : false;
                        }
                        else
                        {
                            // For the same reason this branch stores false.
                            arrValues[i] = Constants.BIT_1 == Constants.BIT_1 ? false : true;
                        }
                    }
                    // The array has the requested length; each visited slot holds the tested bit
                    // of the matching byte.
                    return arrValues;
                }
            }

            // As in the other readers, the exception carries either the type code or the FOCAS
            // return code.
            throw new FwTisisException("ReadDiagnosBoolValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads a double array from the CNC
        /// </summary>
        /// <param name="_FocasConnectionHandle"></param>
        /// <param name="_DiagnosticParam">Diagnostic wetaining axis number, axis nukber, read length</param>
        /// <returns></returns>
        public static double[] ReadDiagnosRealValues(UInt16 _FocasConnectionHandle, CncData _DiagnosticParam)
        {
            // The real reader decodes each value from a scaled integer, dgn_val, and an exponent,
            // dec_val.
            Int16 sReadType = GetVariableTypeFromDiagnosticNumber(_DiagnosticParam);

            if (sReadType == 0)
            {
                FocasWrapperObnotec.ODBDGN_REAL sDiagRealValues = new FocasWrapperObnotec.ODBDGN_REAL();
                // Unfilled slots keep their default of 0.0, which the caller cannot tell apart
                // from a real zero reading.
                double[] arrValues = new double[_DiagnosticParam.GetTotalDataToRead()];

                // One specific axis value switches to the per-axis loop below. Any other axis is
                // read in a single call, with a length of the header plus eight bytes per value.
                if (_DiagnosticParam.GetOpenAxisNumber() != Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1)
                {
                    Int16 sNumData = (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 +
                    Constants.BIT_8 * _DiagnosticParam.GetTotalDataToRead());
                    // A single call fills the rdata1 through rdata8 fields of sDiagRealValues for
                    // the axis given in the parameters.
                    sReadType = FocasWrapperObnotec.ReadDiagnosReal(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                        _DiagnosticParam.GetOpenAxisNumber(), sNumData, sDiagRealValues);

                    if (sReadType == 0) //No errors
                    {
                        // Each slot is dgn_val divided by Constants.BIT_10 raised to dec_val; a
                        // dgn_val of 1234 with dec_val 2 becomes 1234 / BIT_10². Each guard
                        // compares the count with the constant tied to the next slot, so at most
                        // eight fields are decoded and slots past them stay 0.
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_1)
                            arrValues[Constants.NUMERO_0] = sDiagRealValues.rdatas.rdata1.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata1.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_2)
                            arrValues[Constants.BIT_1] = sDiagRealValues.rdatas.rdata2.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata2.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_3)
                            arrValues[Constants.BIT_2] = sDiagRealValues.rdatas.rdata3.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata3.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_4)
                            arrValues[Constants.BIT_3] = sDiagRealValues.rdatas.rdata4.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata4.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_5)
                            arrValues[Constants.BIT_4] = sDiagRealValues.rdatas.rdata5.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata5.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_6)
                            arrValues[Constants.BIT_5] = sDiagRealValues.rdatas.rdata6.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata6.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_7)
                            arrValues[Constants.BIT_6] = sDiagRealValues.rdatas.rdata7.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata7.dec_val);
                        if (_DiagnosticParam.GetTotalDataToRead() >= Constants.BIT_8)
                            arrValues[Constants.BIT_7] = sDiagRealValues.rdatas.rdata8.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata8.dec_val);
                    }
                    else
                        throw new FwTisisException("ReadDiagnosRealValues", sReadType, _DiagnosticParam);
                }
                else
                {
                    // The loop has no loop condition. It steps the axis argument by
                    // Constants.BIT_8 after each successful read and ends on one of four
                    // conditions: return code Constants.BIT_4, any other error code (which
                    // throws), the axis reaching Constants.PMC_T_SIGNAL, or every requested
                    // slot being filled.
                    for (Int16 iDiag = Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1; ; )
                    {
                        // Each call passes iDiag as the axis argument and requests the header plus
                        // a single value's length, so only rdata1 is meaningful.
                        sReadType = FocasWrapperObnotec.ReadDiagnosReal(_FocasConnectionHandle, _DiagnosticParam.GetDiagnosticNumber(),
                            iDiag, (Int16)(Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 + Constants.BIT_8), sDiagRealValues);

                        if (sReadType == 0)
                        {
                            // Only rdata1 is used from each call. Each read fills the next slot:
                            // axis Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1 the first, each step of
                            // Constants.BIT_8 the one after.
                            arrValues[(iDiag - Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1) / Constants.BIT_8] = sDiagRealValues.rdatas.rdata1.dgn_val /
                                Math.Pow(Constants.BIT_10, sDiagRealValues.rdatas.rdata1.dec_val);
                            // The axis argument advances only after a successful read, so the next
                            // slot index follows from it.
                            iDiag = (Int16)(iDiag + Constants.BIT_8);
                        }
                        else if (sReadType == Constants.BIT_4)
                        {
                            // Return code Constants.BIT_4 ends the loop quietly, and the values
                            // read so far are returned.
                            break;
                        }
                        else
                        {
                            // Any other nonzero code aborts the whole read, discarding values
                            // already decoded.
                            throw new FwTisisException("ReadDiagnosRealValues", sReadType, _DiagnosticParam);
                        }

                        // Checked after the step, so a further read is never issued once the next
                        // slot index would be past the array or the axis reaches
                        // Constants.PMC_T_SIGNAL.
                        if (iDiag >= Constants.PMC_T_SIGNAL || (iDiag - Constants.CNC_DIAGNOSIS_8T_MIN_COUNT1) / Constants.BIT_8 >= arrValues.Length)
                            break;
                    }
                }
                // Values that the loop did not read stay 0.
                return arrValues;
            }
            // Reached only when the type check failed; the read and loop paths either return or
            // throw earlier.
            throw new FwTisisException("ReadDiagnosRealValues", sReadType, _DiagnosticParam);
        }

        /// <summary>
        /// Reads the information of an "information diagnosis" diagnostic.
        /// Only for series oD
        /// </summary>
        /// <param name="_FocasConnectionHandle"></param>
        /// <param name="_DiagnosticNumber"></param>
        /// <param name="_NumberDiagnosticToRead"></param>
        /// <returns></returns>
        public static List<CncParameterDiagnosticInfo> ReadParamInfo(UInt16 _FocasConnectionHandle, Int16 _DiagnosticNumber, Int16 _NumberDiagnosticToRead)
        {
            // If the count query fails, this holds Constants.CNC_NUMBER_OF_PARAMETERS_INVALID, and
            // the clamp below compares against that value.
            var iTotalDiagnostics = GetTotalNumberDiagnostics(_FocasConnectionHandle);
            //We check we are not asking for more diagnostics that exists.
            if (_NumberDiagnosticToRead > iTotalDiagnostics)
                _NumberDiagnosticToRead = (Int16)iTotalDiagnostics;
            //But never more than can be read in one block.
            if (_NumberDiagnosticToRead > Constants.CNC_MAXIMUM_DIAGNOSIS_READ_IN_BLOCK)
                _NumberDiagnosticToRead = Constants.CNC_MAXIMUM_DIAGNOSIS_READ_IN_BLOCK;
            // The clamped count fixes how many entries the loop below walks, including entries
            // that later fail.
            var iNumDiagReaded = _NumberDiagnosticToRead;

            // One ODBDIAGIF receives the whole block: prev_no, next_no and the numbered t fields
            // in info.
            FocasWrapperObnotec.ODBDIAGIF sDiagInf = new FocasWrapperObnotec.ODBDIAGIF();
            // Any return other than Constants.EW_OK makes the method return null instead of
            // throwing.
            if (FocasWrapperObnotec.ReadDiagnosInf(_FocasConnectionHandle, _DiagnosticNumber, (UInt16)_NumberDiagnosticToRead, sDiagInf) == Constants.EW_OK)
            {
                var lstDiagInfo = new List<CncParameterDiagnosticInfo>();
                // Counter for the numbered field suffix; it advances once per loop pass even when
                // that entry fails.
                Int32 iDiagnosNo = Constants.BIT_1;
                // Seeds the first entry's previous number from the block header, prev_no.
                var iPrevioDiagNo = sDiagInf.prev_no;
                for (Int32 a = 0; a < iNumDiagReaded; a++)
                {
                    try
                    {
                        // Reflection looks up the field named t followed by the counter on the
                        // info structure. A missing field leads to an exception that the catch
                        // below absorbs.
                        FocasWrapperObnotec.ODBDIAGIF_info diagInfo = (FocasWrapperObnotec.ODBDIAGIF_info)sDiagInf.info.GetType().GetField($"t{iDiagnosNo}").GetValue(sDiagInf.info);
                        // BitArray over one int exposes the 32 bits of diag_type, with index 0 the
                        // least significant bit.
                        BitArray diagInfoBit = new BitArray(new int[] { diagInfo.diag_type });
                        EnumPmcDataType pmcTypeFromDiag = EnumPmcDataType.LogicalValue; //By default values are logical
                        // Bits Constants.BIT_4 and Constants.BIT_5 together select the PMC data
                        // type; with neither set it stays LogicalValue.
                        if (diagInfoBit[Constants.BIT_4] || diagInfoBit[Constants.BIT_5])
                        {
                            // Bit Constants.BIT_5 adds Constants.BIT_2 and bit Constants.BIT_4
                            // adds Constants.BIT_1. A sum not matching a case label leaves
                            // LogicalValue in place.
                            int intPmcType = (diagInfoBit[Constants.BIT_5] ? Constants.BIT_2 : 0) + (diagInfoBit[Constants.BIT_4] ? Constants.BIT_1 : 0);
                            switch (intPmcType)
                            {
                                case 1: //Keep
                                    pmcTypeFromDiag = EnumPmcDataType.KeepRelay;
                                    break;
                                case 2: //Control
                                    pmcTypeFromDiag = EnumPmcDataType.Control;
                                    break;
                                case 3:
                                    pmcTypeFromDiag = EnumPmcDataType.Timer;
                                    break;
                            }
                        }
                        // The arrange type starts at None and bit Constants.BIT_6 sets Processed.
                        // Because the BIT_7 check runs after it, a set Constants.BIT_7 forces None
                        // again.
                        EnumParameterArrangeType arrangeType = EnumParameterArrangeType.None;
                        if (diagInfoBit[Constants.BIT_6])
                        {
                            arrangeType = EnumParameterArrangeType.Processed;
                        }
                        if (diagInfoBit[Constants.BIT_7])
                        {
                            arrangeType = EnumParameterArrangeType.None;
                        }
                        // True exactly when bit Constants.BIT_9 of diag_type is set.
                        Boolean bIsBinary = Convert.ToBoolean(diagInfoBit[Constants.BIT_9] ? 1 : 0);
                        // The entry takes the previous number tracked so far; its next number is
                        // filled later by the following entry or by next_no.
                        lstDiagInfo.Add(new CncParameterDiagnosticInfo((UInt16)diagInfo.diag_no, pmcTypeFromDiag, arrangeType, bIsBinary, (UInt16)iPrevioDiagNo));
                        // Updated only after a successful entry, so a failed entry does not move
                        // the previous-number chain.
                        iPrevioDiagNo = diagInfo.diag_no;
                        // From the second pass on, the entry at index a - Constants.BIT_1 gets
                        // this entry's number as its next number.
                        if (a > Constants.BIT_0)
                        {
                            lstDiagInfo[a - Constants.BIT_1].NextDiagnosticNumber = (UInt16)diagInfo.diag_no;
                        }
                    }
                    catch (System.Exception) //Diagnostics may fail if they does not exists
                    {
                        //solo por si acaso, en las máquinas pasaba justo el último diag  no existen  y fallaba todo
                    }
                    // Advances to the next numbered field whether or not this entry succeeded.
                    iDiagnosNo += Constants.BIT_1;
                }
                // The last entry's next number comes from the block header. If every entry failed
                // and the list is empty, Last throws InvalidOperationException.
                lstDiagInfo.Last().NextDiagnosticNumber = (UInt16)sDiagInf.next_no; //For last read diagnostic set next diag info
                return lstDiagInfo;
            }
            // Null here means the block read failed, as opposed to the exception that an empty
            // list causes above.
            return null;
        }

        /// <summary>
        /// Reads the information of an "information diagnosis" diagnostic.
        /// Only for series oD
        /// </summary>
        /// <param name="_DiagnosticNumber"></param>
        /// <returns></returns>
        public static CncParameterDiagnosticInfo ReadParamInfo(UInt16 _FocasConnectionHandle, Int16 _DiagnosticNumber)
        {
            // Asks for Constants.CNC_BASE_VALUE1 entries starting at the given number, subject to
            // the same clamping.
            var diagParam = ReadParamInfo(_FocasConnectionHandle, _DiagnosticNumber, Constants.CNC_BASE_VALUE1);
            if (diagParam == null)
                return null;
            // FirstOrDefault returns null on an empty list, so both a failed read and an empty
            // result come back as null.
            return diagParam.FirstOrDefault();
        }

        /// <summary>
        /// Returns the minimum diagnostic parameter number
        /// </summary>
        /// <returns></returns>
        public static int GetMinimumDiagnosticNumber(ushort _FocasConnectionHandle) => ReadDiagnosticTypeNumber(_FocasConnectionHandle, Constants.CNC_DIAGNOSIS_TYPE_MINIMUM);
        
        /// <summary>
        /// Returns the maximum diagnostic parameter number
        /// </summary>
        /// <returns></returns>
        public static int GetMaximumDiagnosticNumber(ushort _FocasConnectionHandle) => ReadDiagnosticTypeNumber(_FocasConnectionHandle, Constants.CNC_DIAGNOSIS_TYPE_MAXIMUM);
        
        /// <summary>
        /// Returns the total diagnostic parameter number
        /// </summary>
        /// <returns></returns>
        public static int GetTotalNumberDiagnostics(ushort _FocasConnectionHandle) => ReadDiagnosticTypeNumber(_FocasConnectionHandle, Constants.CNC_DIAGNOSIS_TYPE_NO);

        /// <summary>
        /// Reads the diagnostic number type 
        /// </summary>
        /// <param name="_FocasConnectionHandle"></param>
        /// <param name="_TypeOfRead"></param>
        /// <returns></returns>
        private static int ReadDiagnosticTypeNumber(ushort _FocasConnectionHandle, byte _TypeOfRead = 0)
        {
            // One wrapper call fills diag_min, diag_max and total_no together; the getters above
            // each pick one field.
            FocasWrapper.ODBDIAGNUM paramDiagNumber = new FocasWrapper.ODBDIAGNUM();
            // Any return other than Constants.EW_OK yields
            // Constants.CNC_NUMBER_OF_PARAMETERS_INVALID instead of a field value.
            if (FocasWrapper.ReadDiagnosticTypeNumber(_FocasConnectionHandle, paramDiagNumber) == Constants.EW_OK)
            {
                // Any type code other than the minimum and maximum constants, including the
                // default argument, returns total_no.
                if (_TypeOfRead == Constants.CNC_DIAGNOSIS_TYPE_MINIMUM)
                    return paramDiagNumber.diag_min;
                else if (_TypeOfRead == Constants.CNC_DIAGNOSIS_TYPE_MAXIMUM)
                    return paramDiagNumber.diag_max;
                else
                    return paramDiagNumber.total_no;
            }
            else
                return Constants.CNC_NUMBER_OF_PARAMETERS_INVALID;
        }

    }
}
