
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the AxisRegister that it does not declare.</summary>
    public partial class AxisRegister
    {
        /// <summary>Value the function classes keep on the AxisRegister (the dialects set or read it; nothing else declares it).</summary>
        public double ActualWPValue { get; set; }

        /// <summary>Value the function classes keep on the AxisRegister (the dialects set or read it; nothing else declares it).</summary>
        public double ConstantSurfaceSpeed { get; set; }

        /// <summary>Value the function classes keep on the AxisRegister (the dialects set or read it; nothing else declares it).</summary>
        public double ConstantSurfaceSpeedFactor { get; set; }

        /// <summary>Value the function classes keep on the AxisRegister (the dialects set or read it; nothing else declares it).</summary>
        public double PartialValue { get; set; }

        /// <summary>Value the function classes keep on the AxisRegister (the dialects set or read it; nothing else declares it).</summary>
        public double Velocity { get; set; }
    }
}
