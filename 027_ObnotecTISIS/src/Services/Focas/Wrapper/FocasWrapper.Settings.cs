using Obnotec.TISIS.Services.Focas.Data;

namespace Obnotec.TISIS.Services.Focas.Wrapper
{
    /// <summary>
    /// The names MachineInfoPollingService gives the FOCAS connection, status, alarm and PMC
    /// accesses; each forwards to the FOCAS function or PMC helper that does that work.
    /// </summary>
    public partial class FocasWrapper
    {
        /// <summary>Opens an Ethernet handle to the CNC at the address and port (cnc_allclibhndl3).</summary>
        public static short TerminationSetting(ushort _Port, string _IPAddress, int _Timeout, ref ushort _Handle)
        {
            ushort handle;
            short ret = cnc_allclibhndl3(_IPAddress, _Port, _Timeout, out handle);
            _Handle = handle;
            return ret;
        }

        /// <summary>Opens a handle to the CNC of this panel (HSSB, cnc_allclibhndl); the address is not used.</summary>
        public static short SettingInstanceOpen(string _IPAddress, ref ushort _Handle)
        {
            ushort handle;
            short ret = cnc_allclibhndl(out handle);
            _Handle = handle;
            return ret;
        }

        /// <summary>Releases the handle (cnc_freelibhndl).</summary>
        public static short StopSetting(ushort _Handle)
        {
            return cnc_freelibhndl(_Handle);
        }

        /// <summary>Reads the CNC status (cnc_statinfo).</summary>
        public static short GetStatus(ushort _Handle, ODBST _Status)
        {
            return cnc_statinfo(_Handle, _Status);
        }

        /// <summary>Reads the message of the first alarm set on the CNC (cnc_rdalmmsg2, all types); empty when none.</summary>
        public static short GetError(ushort _Handle, out string _Message)
        {
            short num = 1;
            ODBALMMSG2 alarm = new ODBALMMSG2();
            short ret = cnc_rdalmmsg2(_Handle, -1, ref num, alarm);
            _Message = (ret == 0 && num > 0 && alarm.alm_msg != null) ? alarm.alm_msg.Substring(0, System.Math.Min(alarm.msg_len, alarm.alm_msg.Length)) : "";
            return ret;
        }

        /// <summary>Writes a value at a PMC address (ObnotecUtilities.WritePMCValue).</summary>
        public static int AppliWrapper(ushort _Handle, PMCAddress _Address, int _Value)
        {
            return ObnotecUtilities.WritePMCValue(_Handle, _Address, _Value);
        }

        /// <summary>Reads the value at a PMC address (ObnotecUtilities.GetPMCValue).</summary>
        public static int getPMCValues(ushort _Handle, PMCAddress _Address, ref int _Value)
        {
            return ObnotecUtilities.GetPMCValue(_Handle, _Address, ref _Value);
        }
    }
}
