
namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Values the function classes keep on the ConstantSurfaceSpeedParameter that it does not declare.</summary>
    public partial class ConstantSurfaceSpeedParameter
    {
        /// <summary>Constant surface speed is on (<see cref="ConstantSurfaceSpeedMode"/>).</summary>
        public bool ConstantSurfaceSpeedON { get { return this.ConstantSurfaceSpeedMode; } set { this.ConstantSurfaceSpeedMode = value; } }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedParameter (the dialects set or read it; nothing else declares it).</summary>
        public bool Extended { get; set; }

        /// <summary>Constant surface speed is on (<see cref="ConstantSurfaceSpeedMode"/>).</summary>
        public bool IsActive { get { return this.ConstantSurfaceSpeedMode; } set { this.ConstantSurfaceSpeedMode = value; } }

        /// <summary>Value the function classes keep on the ConstantSurfaceSpeedParameter (the dialects set or read it; nothing else declares it).</summary>
        public double LimitedSpeed { get; set; }
    }
}
