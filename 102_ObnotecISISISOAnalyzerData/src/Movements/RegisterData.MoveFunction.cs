namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Point a register of an inclined plane records (021 MoveFunction.MemorizeInclinedPlaneParameter.cs, MemorizeInclinedPlaneParameter).</summary>
    public partial class RegisterData
    {
        /// <summary>X coordinate of the point.</summary>
        public double X { get; set; }

        /// <summary>Y coordinate of the point.</summary>
        public double Y { get; set; }

        /// <summary>Z coordinate of the point.</summary>
        public double Z { get; set; }
    }
}
