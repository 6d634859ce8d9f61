using TISIS.MachineBackend.Common;
using TISIS.MachineBackend.Common.Data;
using Obnotec.TISIS.MachineBackend.Wrapper;

namespace TISIS.MachineBackend.Access.DataAccess
{
    /// <summary>
    /// Méthodes d'accès à la mémoire SRAM de la machine
    /// </summary>
    public static class SRAMDataAccess
    {
        /// <summary>
        /// Lecture d'un paramètre dans la SRAM
        /// </summary>
        public static byte[] ReadData(ushort _FocasConnectionHandle, CncData _SRAMData)
        {
            // The buffer is sized from the descriptor's Length, so Length must cover the whole
            // parameter record the controller returns for this number.
            int nSize = _SRAMData.Length;
            byte[] aData = new byte[nSize];
            short nReturn = FocasWrapper.cnc_rdparam(_FocasConnectionHandle, (short)_SRAMData.Number, aData, ref nSize);
            // Any return code other than EW_OK raises T00013 carrying the controller code and the
            // descriptor, so callers never receive a partial buffer.
            if (nReturn == FocasWrapper.EW_OK)
                return aData;
            else
                throw new TISPacketMachineException("T00013", nReturn, _SRAMData);
        }

        /// <summary>
        /// Ecriture d'un paramètre dans la SRAM
        /// </summary>
        public static short WriteData(ushort _FocasConnectionHandle,CncData _SRAMData, byte[] _Values)
        {
            byte[] aData = _Values;
            int nSize = aData.Length;
            // The byte count sent is taken from the caller's array, not from the descriptor's
            // Length.
            short nReturn = FocasWrapper.cnc_wrparam(_FocasConnectionHandle, (short)_SRAMData.Number, aData, ref nSize);
            if (nReturn == FocasWrapper.EW_OK)
                return nReturn;
            else
                throw new TISPacketMachineException("T00017", nReturn, _SRAMData);
        }
    }
}
