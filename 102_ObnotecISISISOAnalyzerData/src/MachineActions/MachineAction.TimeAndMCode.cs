namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineActions
{
    // The main program's document analyzer and time caches read an action's
    // time and its M-code channel under these names.
    public partial class MachineAction
    {
        /// <summary>Time the action takes (the declared Duration).</summary>
        public double DwelTime => Duration;

        /// <summary>Time the action takes (the declared Duration).</summary>
        public double GetTime()
        {
            return Duration;
        }
    }

    public partial class GenericMCodeAction
    {
        /// <summary>The channel M-code the action activates (the declared MCodeChannel).</summary>
        public MCodeStruture.MCodeChannel GetMCodeChannel()
        {
            return MCodeChannel;
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture
{
    /// <summary>Names the main program's time caches use for a chained M-code.</summary>
    public static class MCodeNames
    {
        extension(MCode _MCode)
        {
            /// <summary>The M-code chained as first parameter (the declared NextMCode).</summary>
            public MCode FirstParameter => _MCode.NextMCode;
        }
    }
}
