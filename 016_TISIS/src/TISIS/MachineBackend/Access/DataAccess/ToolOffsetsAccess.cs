/*
 * Reads and writes one tool offset value of the CNC through the FOCAS wrapper, scaling by
 * CncData.DecimalPlaces between the machine's integers and doubles. Both public methods first call
 * GetReadType and continue only when its result equals EW_OK. Reading fetches the value with
 * cnc_exetofs; writing checks the axis count, writes with cnc_wrtofs and reads the value back to
 * confirm it. Failures raise TISPacketMachineException with a code, the last FOCAS return and the
 * CncData.
 */
using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Data;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// Définition des méthodes d'accès aux correcteurs d'outil de la machine
    /// </summary>
    public static class ToolOffsetsAccess
    {
        /// <summary>
        /// Identification du type de correcteurs d'outil
        /// </summary>
        private static short GetReadType(CncData _ToolOffsetsData)
        {

            // Numbers strictly above CncData.LIMIT_SHIFT_ID select the geometry-and-wear constant;
            // equal or lower numbers select geometry.
            if (_ToolOffsetsData.Number > CncData.LIMIT_SHIFT_ID)
                return FocasWrapper.ODBTOFS_GEOMETRY_WEAR;
            else
                return FocasWrapper.ODBTOFS_GEOMETRY;
        }

        /// <summary>
        /// Lecture des correcteurs d'outil 
        /// </summary>
        public static double[] ReadToolOffsetsValues(ushort _FocasConnectionHandle, CncData _ToolOffsetsData)
        {
            short nReturn = GetReadType(_ToolOffsetsData);
            if (nReturn == FocasWrapper.EW_OK)
            {
                FocasWrapper.ODBTOFS oParam = FocasWrapper.getInstanceODBTOFS();
                // The array has Length slots but only index 0 is filled, so the rest stay 0.0. A
                // Length of 0 makes the assignment below throw IndexOutOfRangeException.
                double[] adAxis = new double[_ToolOffsetsData.Length];
                nReturn = FocasWrapper.cnc_exetofs(_FocasConnectionHandle, (short)_ToolOffsetsData.Number, (short)_ToolOffsetsData.Length, FocasWrapper.GEO_D, oParam);
                if (nReturn == FocasWrapper.EW_OK)
                {
                    // Example: a raw 12345 with 3 decimal places gives 12.345.
                    adAxis[0] = oParam.data / System.Math.Pow(10.0, _ToolOffsetsData.DecimalPlaces);
                    return adAxis;
                }
                else
                    throw new TISPacketMachineException("T00021", nReturn, _ToolOffsetsData);
            }
            else
                throw new TISPacketMachineException("T00036", nReturn, _ToolOffsetsData);
        }

        public static short WriteToolOffsetsValues(ushort _FocasConnectionHandle, CncData _ToolOffsetsData, double[] _Value)
        {
            int nValue = 0;
            short nAxis = 0;
            FocasWrapper.ODBTOFS oParam = FocasWrapper.getInstanceODBTOFS();
            oParam.data = 0;
            short nReturn = GetReadType(_ToolOffsetsData);
            short nType = 0;
            if (nReturn == FocasWrapper.EW_OK)
            {
                nReturn = FocasWrapper.cnc_rdtofsinfo(_FocasConnectionHandle, ref nAxis, ref nType);
                // The write goes ahead only when the axis count reported by the CNC equals Length.
                // A mismatch falls through to the final throw with nReturn still EW_OK.
                if (nReturn == FocasWrapper.EW_OK && nAxis == _ToolOffsetsData.Length)
                {
                    // The double is scaled up, converted to decimal and truncated toward zero,
                    // e.g. 12.3456 with 3 places gives 12345 and 1.001 gives 1001; only _Value[0]
                    // is written.
                    nValue = (int)(decimal)(_Value[0] * System.Math.Pow(10.0, _ToolOffsetsData.DecimalPlaces));
                    nReturn = FocasWrapper.cnc_wrtofs(_FocasConnectionHandle, (short)_ToolOffsetsData.Number, (short)_ToolOffsetsData.Length, FocasWrapper.GEO_D, nValue);
                    if (nReturn == FocasWrapper.EW_OK)
                    {
                        nReturn = FocasWrapper.cnc_exetofs(_FocasConnectionHandle, (short)_ToolOffsetsData.Number, (short)_ToolOffsetsData.Length, FocasWrapper.GEO_D, oParam);
                        // Success needs both an OK read-back and a read value equal to the scaled
                        // integer just written; otherwise control reaches the throw.
                        if (nReturn == FocasWrapper.EW_OK && oParam.data == nValue)
                            return nReturn;
                    }
                }
            }
            // A single exception code covers every failure path of the write, so the carried
            // nReturn is the only clue to which step failed.
            throw new TISPacketMachineException("T00036", nReturn, _ToolOffsetsData);
        }

    }
}
