namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>Value the threading move of the PTO language (021 ThreadingLinearMovePto.cs) copies with a coordinate.</summary>
    public partial class AxisCoordinateValue
    {
        /// <summary>Unit of the coordinate.</summary>
        public EnumUnitType Unit { get; set; }
    }
}
