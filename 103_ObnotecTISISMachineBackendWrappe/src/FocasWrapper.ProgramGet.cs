using System;

namespace Obnotec.TISIS.MachineBackend.Wrapper
{
    /// <summary>
    /// The FOCAS names 027's ProgramGetFeature reads a program from the CNC with, beside the
    /// upload (cnc_upload / cnc_upend): the select-by-name call (cnc_rdprgnum_wcf with its request
    /// constant), the extended error read (cnc_rdextmsgerr) and two of the error codes are named
    /// nowhere else: they are not in the source, and reading them throws NotSupportedException.
    /// </summary>
    public partial class FocasWrapper
    {
        /// <summary>Request code of cnc_rdprgnum_wcf: not in the source.</summary>
        public static short rRDPGNMS__wcf
        {
            get { throw NotInSource(nameof(rRDPGNMS__wcf)); }
        }

        /// <summary>Selects the program to upload by its name: the function is not in the source.</summary>
        public static short cnc_rdprgnum_wcf(ushort FlibHndl, short request, string name)
        {
            throw NotInSource(nameof(cnc_rdprgnum_wcf));
        }

        /// <summary>Extended error of the last call: the function is not in the source.</summary>
        public static short cnc_rdextmsgerr(ushort FlibHndl, ODBERR a)
        {
            throw NotInSource(nameof(cnc_rdextmsgerr));
        }

        /// <summary>Return codes ProgramGetFeature compares upload results with.</summary>
        public static class FOCAS_ERRORS
        {
            public const short EW_LENGTH = (short)focas_ret.EW_LENGTH;

            public static short EW_OUTSIDE
            {
                get { throw NotInSource(nameof(EW_OUTSIDE)); }
            }

            public static short EW_SUM
            {
                get { throw NotInSource(nameof(EW_SUM)); }
            }
        }

        private static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("FOCAS name " + _Name + " is not in the source.");
        }
    }
}
