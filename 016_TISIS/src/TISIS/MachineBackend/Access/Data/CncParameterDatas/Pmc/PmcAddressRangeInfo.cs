/*
 * Holds an inclusive address range with a write-protection flag, and derives from it an element
 * count and the start address of each element.
 */
using System.Collections.Generic;
using TISIS.MachineBackend.Common;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc
{
    public partial class PmcAddressRangeInfo
    {
        public PmcAddressRangeInfo()
        {
        }

        public bool WriteProtected { get; set; }
        public int FirstNumber { get; set; }
        public int LastNumber { get; set; }
        public int TotalNumber
        {
            get
            {
                return this.LastNumber - this.FirstNumber + 1;
            }
        }

        /// <summary>
        /// Steps from FirstNumber by _SizeOctet while not past LastNumber. For example, 0 to 7 with
        /// size 4 gives [0, 4], and FirstNumber above LastNumber gives an empty list.
        /// </summary>
        public List<int> GetRangeAddress(int _SizeOctet)
        {
            var _result = new List<int>();
            for (int _Temp = this.FirstNumber; _Temp <= this.LastNumber; _Temp += _SizeOctet)
            {
                _result.Add(_Temp);
            }
            return _result;
        }
    }
}
