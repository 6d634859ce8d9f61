using TISIS.MachineBackend.Access.Exceptions;
using System;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;
using TISIS.MachineBackend.Common.Data;
using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper.Focas1;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// Reads and writes up to five consecutive custom macro variables starting at Address,
    /// converting between the controller's integer-plus-decimal-places form and double.
    /// </summary>
    public static class CustomMacroDataAccess
    {
        #region Private methods
        /// <summary>
        /// Verification that the number macro exists
        /// </summary>
        /// <name>SetCustomMacroNumberRange</name>
        /// <date>07/09/2011</date>
        /// <param name="_CustomMacroData">Object with the custom macro properties</param>
        /// <returns>The range status, 0 when the range is valid</returns>
        private static Int16 SetCustomMacroNumberRange(CncData _CustomMacroData)
        {
            // Returns datano_s (0 when the range is valid) if Number is within mcr_numer,
            // otherwise datano_e; callers treat any non-zero value as an invalid range and throw.
            return _CustomMacroData.Number > CUSTOM_MACRO_VALUES.mcr_numer ? CUSTOM_MACRO_VALUES.datano_e :
                                                                                                    CUSTOM_MACRO_VALUES.datano_s;
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Reading a group of especial custom macros  in the PMC
        /// </summary>
        /// <name>ReadCustomMacroValues</name>
        /// <date>07/09/2011</date>
        /// <param name="_FocasConnectionHandle">Focas library connection handle</param>
        /// <param name="_CustomMacroData">Custom macro's group number</param>
        /// <returns>The result values as an array</returns>
        public static double[] ReadCustomMacroValues(UInt16 _FocasConnectionHandle, CncData _CustomMacroData)
        {
            //Assing the number of macro in PMC
            Int16 ret = SetCustomMacroNumberRange(_CustomMacroData);

            //Checking connection
            if (ret == 0)
            {
                //Declare the interface to read the custom macros
                IODBMR myvalue = new IODBMR ();
                // The array is sized by Number, so slots beyond five stay 0; if the read fails
                // every slot is also returned as 0.
                double[] result = new double[(Int16)_CustomMacroData.Number];
                
                //Reading values of the PMC
                ret = Focas1.cnc_rdmacror(_FocasConnectionHandle, (Int16)_CustomMacroData.Address, 
                                                                  (Int16)(_CustomMacroData.Address + 
                                                                         (Int16)_CustomMacroData.Number - 1), CUSTOM_MACRO_VALUES.length, myvalue);

                //Result with no errors
                if (ret == 0)
                {
                    // Each variable is filled only when Number covers it, so a request for fewer
                    // variables leaves the later structure fields unused.
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR1)
                    {
                        // The controller stores a value as an integer and a count of decimal
                        // places, so it is divided by dec_config to that power; with a base of 10,
                        // mcr_val 12345 and dec_val 3 give 12.345.
                        result[CUSTOM_MACRO_VALUES.data1] = myvalue.data.data1.mcr_val / 
                                                        System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, myvalue.data.data1.dec_val);
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR2)
                    {
                        result[CUSTOM_MACRO_VALUES.data2] = myvalue.data.data2.mcr_val /
                                                         System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, myvalue.data.data2.dec_val);
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR3)
                    {
                        result[CUSTOM_MACRO_VALUES.data3] = myvalue.data.data3.mcr_val / 
                                                         System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, myvalue.data.data3.dec_val);
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR4) 
                    {
                        result[CUSTOM_MACRO_VALUES.data4] = myvalue.data.data4.mcr_val / 
                                                         System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, myvalue.data.data4.dec_val);
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR5)
                    {
                        result[CUSTOM_MACRO_VALUES.data5] = myvalue.data.data5.mcr_val / 
                                                         System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, myvalue.data.data5.dec_val);
                    }
                }
                // A failed cnc_rdmacror call is not reported here; the zero-filled array is
                // returned as if it had been read.
                return result;
            }
            else 
            {
                //Error has been occurred
                throw new CncDataException(MESSAGE_LOG.CUSTOM_MACRO_ERROR_READ, ret, _CustomMacroData);
            }
        }

        /// <summary>
        /// Writing a group of custom macros.
        /// </summary>
        /// <name>WriteCustomMacroValues</name>
        /// <date>20/09/2012</date>
        /// <param name="_FocasConnectionHandle">Focas library connection handle</param>
        /// <param name="_CustomMacroData">Custom macro group number as a property</param>
        /// <param name="_Value">New values</param>
        /// <returns>An Int16 value that represents the call's status</returns>
        public static Int16 WriteCustomMacroValues(UInt16 _FocasConnectionHandle, CncData _CustomMacroData, double[] _Value)
        {
            //Assing the number of macro in PMC
            Int16 ret = SetCustomMacroNumberRange(_CustomMacroData);

            //Checking connection
            if (ret == 0)
            {
                //Declare data type as Structure 
                IODBMR myvalue = new IODBMR ();
                //Custom macro group number
                myvalue.datano_s = (Int16)_CustomMacroData.Address;
                // The end number is inclusive, so Address 500 with Number 3 writes variables 500
                // to 502.
                myvalue.datano_e = (Int16)(_CustomMacroData.Address + (Int16)_CustomMacroData.Number - 1); 
                
                //Checking connection
                if (ret == 0)
                {
                    // _Value must hold at least Number entries, otherwise the index throws
                    // IndexOutOfRangeException before anything is written.
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR1)
                    {
                        // Every variable is written with the same decimal count taken from Data;
                        // the product is converted to decimal and cast to int, which truncates toward
                        // zero, so with a base of 10, 1.2345 at 3 places is written as 1234.
                        myvalue.data.data1.mcr_val = (int)(decimal)(_Value[CUSTOM_MACRO_VALUES.data1] * System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, _CustomMacroData.Data));
                        myvalue.data.data1.dec_val = _CustomMacroData.Data;
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR2)
                    {
                        myvalue.data.data2.mcr_val = (int)(decimal)(_Value[CUSTOM_MACRO_VALUES.data2] * System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, _CustomMacroData.Data));
                        myvalue.data.data2.dec_val = _CustomMacroData.Data;
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR3)
                    {
                        myvalue.data.data3.mcr_val = (int)(decimal)(_Value[CUSTOM_MACRO_VALUES.data3] * System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, _CustomMacroData.Data));
                        myvalue.data.data3.dec_val = _CustomMacroData.Data;
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR4)
                    {
                        myvalue.data.data4.mcr_val = (int)(decimal)(_Value[CUSTOM_MACRO_VALUES.data4] * System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, _CustomMacroData.Data));
                        myvalue.data.data4.dec_val = _CustomMacroData.Data;
                    }
                    if ((Int16)_CustomMacroData.Number >= CUSTOM_MACRO_VALUES.VAR5)
                    {
                        myvalue.data.data5.mcr_val = (int)(decimal)(_Value[CUSTOM_MACRO_VALUES.data5] * System.Math.Pow(CUSTOM_MACRO_VALUES.dec_config, _CustomMacroData.Data));
                        myvalue.data.data5.dec_val = _CustomMacroData.Data;
                    }

                    //Writing custom macro in CNC interface                     
                    ret = Focas1.cnc_wrmacror(_FocasConnectionHandle, (Int16)(CUSTOM_MACRO_VALUES.LENGTH1 + CUSTOM_MACRO_VALUES.LENGTH2 * (Int16)_CustomMacroData.Number),
                                                                      myvalue);
                }
                // Unlike the read, the status of cnc_wrmacror is returned to the caller instead of
                // being thrown, so a non-zero value means the write did not succeed.
                return ret;
            }
            else
            {
                //Error has been occurred
                throw new CncDataException(MESSAGE_LOG.CUSTOM_MACRO_ERROR_WRITE, ret, _CustomMacroData);
            };
        }
        #endregion

    }
}
