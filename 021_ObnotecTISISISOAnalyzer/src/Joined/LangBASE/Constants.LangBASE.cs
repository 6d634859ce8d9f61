using System;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>Named constants the base languages read (values not part of the source: every read throws).</summary>
    internal static partial class Constants
    {
        /// <summary>Default value of the tapping spindle direction (ISOLanguageBase.SpindleRotationSpeed.cs).</summary>
        internal static string Default { get { throw new NotSupportedException("Constant Default is not available."); } }

        /// <summary>The codes the constant surface speed decoder (ISOLanguageBase.DecodeConstantSurfaceSpeedFunctionOFF.cs) looks for, as their names spell them.</summary>
        internal const string G50 = "G50";
        internal const string G92 = "G92";
    }

    /// <summary>Missing-value markers of the program context (values not part of the source: every read throws).</summary>
    public partial class ProgramContext
    {
        /// <summary>Marker of a real parameter a block did not give.</summary>
        public static double DoubleMissingValue { get { throw new NotSupportedException("Constant DoubleMissingValue is not available."); } }

        /// <summary>Marker of an integer parameter a block did not give.</summary>
        public static int IntMissingValue { get { throw new NotSupportedException("Constant IntMissingValue is not available."); } }

        /// <summary>Material values of the context the constant surface speed decoder falls back to (not in the source).</summary>
        public object Material { get { throw new NotSupportedException("ProgramContext.Material is not available."); } }
        public object MaterialSpeed { get { throw new NotSupportedException("ProgramContext.MaterialSpeed is not available."); } }
        public object MaterialPosition { get { throw new NotSupportedException("ProgramContext.MaterialPosition is not available."); } }
    }
}
