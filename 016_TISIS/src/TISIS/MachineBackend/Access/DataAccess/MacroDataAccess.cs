/*
 * Reads and writes runs of CNC macro variables through the FOCAS calls cnc_rdmacror2 and
 * cnc_wrmacror. Each method first picks a value format with SetDataType. It then passes the
 * connection handle, the start number, the value count and the data item's own DataType to the
 * library. Any return code other than EW_OK becomes a FocasException that carries a call name, the
 * code and the data item.
 */
namespace TISIS.MachineBackend.Access.DataAccess
{
    using TISIS.MachineBackend.Common.Data;
    using TISIS.MachineBackend.Access.Exceptions;
    using static Obnotec.TISIS.MachineBackend.Wrapper.FocasWrapper;

    public static class MacroDataAccess
    {
        /// <summary>
        /// Counts above 1012 get the real format and all others the decimal one; for example, a
        /// count of 1013 gives ODBM_REAL and 1012 gives ODBM_DEC.
        /// </summary>
        private static short SetDataType(CncData _MacroData)
        {
            return (_MacroData.CountValues > 1012) ? Focas1.ODBM_REAL : Focas1.ODBM_DEC;
        }

        public static double[] ReadMacroValues(ushort _FocasConnectionHandle, CncData _MacroData)
        {
            short type = SetDataType(_MacroData);

            if (type == Focas1.ODBM_REAL || type == Focas1.ODBM_DEC)
            {
                // Sized to the requested count and returned as filled once the read succeeds.
                double[] dMacrovalue = new double[_MacroData.CountValues];

                uint uNumber = _MacroData.CountValues;

                type = Focas1.cnc_rdmacror2(_FocasConnectionHandle, _MacroData.Number, ref uNumber, _MacroData.DataType, dMacrovalue);
                if (type == Focas1.EW_OK)
                {
                    return dMacrovalue;
                }
                throw new FocasException("cnc_rdmacror2", type, _MacroData);
            }
            throw new FocasException("SetDataType", type, _MacroData);
        }

        public static short WriteMacroValues(ushort _FocasConnectionHandle, CncData _MacroData, double[] _Value)
        {
            short type = SetDataType(_MacroData);

            if (type == Focas1.ODBM_REAL || type == Focas1.ODBM_DEC)
            {
                uint uNumber = _MacroData.CountValues;

                type = Focas1.cnc_wrmacror(_FocasConnectionHandle, _MacroData.Number, ref uNumber, _MacroData.DataType, _Value);

                if (type == Focas1.EW_OK)
                {
                    return type;
                }
                throw new FocasException("cnc_rdmacror2", type, _MacroData);
            }
            throw new FocasException("SetDataType", type, _MacroData);
        }
    }
}
