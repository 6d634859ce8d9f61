using System.Collections.Generic;

namespace TISIS.MachineBackend.Access.Data.CncParameterDatas.Pmc
{
    /// <summary>
    /// Names under which the PMC editors of the machine backend (088) read a range: its first and
    /// last address, its size and its addresses for a value size.
    /// </summary>
    public partial class PmcAddressRangeInfo
    {
        public int StartAddress => this.FirstNumber;
        public int EndAddress => this.LastNumber;
        public int Count => this.TotalNumber;

        public List<int> GetRangeAddressesDefined(int _SizeOctet) => this.GetRangeAddress(_SizeOctet);
        public List<int> GetAddresses(int _SizeOctet) => this.GetRangeAddress(_SizeOctet);
    }
}
