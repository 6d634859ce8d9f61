namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    // The options the main program's document analyzers set on the
    // machine definition of an analysis.
    public partial class MachineDefinition
    {
        /// <summary>True when a head-on impact of a tool is reported as an error.</summary>
        public bool ErrorHeadOnImpact { get; set; }

        /// <summary>True when the machine is harmonized with the constant cutting speed setting.</summary>
        public bool MachineHarmonizedWithConstantSpeedSetting { get; set; }

        /// <summary>True when the analysed program has more than one channel.</summary>
        public bool IsMultiChannel { get; set; }

        /// <summary>Highest number of tool axes accepted.</summary>
        public int MaxToolAxisNumber { get; set; }

        /// <summary>The machine's X axis (null when it has none).</summary>
        public Axis AxeX { get; set; }

        /// <summary>The machine's Y axis (null when it has none).</summary>
        public Axis AxeY { get; set; }

        /// <summary>The machine's Z axis (null when it has none).</summary>
        public Axis AxeZ { get; set; }

        /// <summary>The machine's C axis (null when it has none).</summary>
        public Axis AxeC { get; set; }

        /// <summary>The machine's F axis (null when it has none).</summary>
        public Axis AxeF { get; set; }

        /// <summary>The machine's A axis (null when it has none).</summary>
        public Axis AxeA { get; set; }

        /// <summary>The machine's B axis (null when it has none).</summary>
        public Axis AxeB { get; set; }

        /// <summary>The machine's second Z axis (null when it has none).</summary>
        public Axis AxeZ2 { get; set; }

        /// <summary>The machine's second X axis (null when it has none).</summary>
        public Axis AxeX2 { get; set; }

        public void SetErrorHeadOnImpact(bool _Value)
        {
            ErrorHeadOnImpact = _Value;
        }

        public void SetMachineHarmonizedWithConstantSpeedSetting(bool _Value)
        {
            MachineHarmonizedWithConstantSpeedSetting = _Value;
        }

        public void SetIsMultiChannel(bool _Value)
        {
            IsMultiChannel = _Value;
        }

        public void SetMaxToolAxisNumber(int _Value)
        {
            MaxToolAxisNumber = _Value;
        }
    }
}
