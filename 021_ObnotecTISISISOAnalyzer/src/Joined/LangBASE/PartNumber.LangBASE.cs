using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>
    /// Values the TMC channel languages' decoders give the shifting function (G915 of TMCISOLanguageSwissMachine3Channel.cs: the part
    /// number from the O word; TMCISOLanguageSwissMachine4Channel.cs: the channels of the shifting axis from the D words).
    /// </summary>
    public partial class CalculateShiftingMoreThan2Channels
    {
        private FunctionParameter<int> partNumber;

        public void SetPartNumber(FunctionParameter<int> _PartNumber) { this.partNumber = _PartNumber; }

        public void SetPartNumber(int _PartNumber) { this.partNumber = new FunctionParameter<int>("O", _PartNumber); }

        /// <summary>The part number given; 0 when none is.</summary>
        public int GetPartNumber() { return this.partNumber != null && this.partNumber.HasValue ? this.partNumber.Value : 0; }

        public List<FunctionParameter<int>> ShiftingAxisChannel { get; } = new List<FunctionParameter<int>>();

        public void AddShiftingAxisChannel(FunctionParameter<int> _Channel) { this.ShiftingAxisChannel.Add(_Channel); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine
{
    /// <summary>
    /// Values the TMC channel languages' decoders give the guide bush function (G901 type 2 of TMCISOLanguageSwissMachine3Channel.cs:
    /// the part number from the O word; TMCISOLanguageSwissMachine4Channel.cs: the channels of the tool axis from the D words).
    /// </summary>
    public partial class ManagementAjustableGuideBush
    {
        private FunctionParameter<int> partNumber;

        public void SetPartNumber(FunctionParameter<int> _PartNumber) { this.partNumber = _PartNumber; }

        public void SetPartNumber(int _PartNumber) { this.partNumber = new FunctionParameter<int>("O", _PartNumber); }

        /// <summary>The part number given; 0 when none is.</summary>
        public int GetPartNumber() { return this.partNumber != null && this.partNumber.HasValue ? this.partNumber.Value : 0; }

        public List<FunctionParameter<int>> ToolAxisChannel { get; } = new List<FunctionParameter<int>>();

        public void AddToolAxisChannel(FunctionParameter<int> _Channel) { this.ToolAxisChannel.Add(_Channel); }
    }
}
