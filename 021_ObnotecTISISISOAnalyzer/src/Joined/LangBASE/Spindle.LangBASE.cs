namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Whether the tapping decoder (ISOLanguageBase.SpindleRotationSpeed.cs) found each value in the block.</summary>
    public partial class SetSpindleRotationSpeedTapping
    {
        public bool IsSpindleDirectionSet() { return this.SpindleDirection != null && this.SpindleDirection.HasValue; }

        public bool IsSpindleRotationSet() { return this.SpindleRotation != null && this.SpindleRotation.HasValue; }

        public bool IsSpindleSpeedSet() { return this.SpindleSpeed != null && this.SpindleSpeed.HasValue; }
    }

    /// <summary>Whether the spindle speed decoder (ISOLanguageBase.SpindleRotationSpeed.cs) found the speed in the block.</summary>
    public abstract partial class SetSpindleRotationSpeed
    {
        public bool IsSpindleSpeedSet() { return this.SpindleSpeed != null && this.SpindleSpeed.HasValue; }
    }
}
