namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// Names the TMC decoder of G965 (TMCISOLanguageBase.DecodeG965Function.cs) gives the cycle's parameters. It keys them by the resource
    /// ids the constructor names them with (2879 end position X, 2873 Y, 3165 Z, 9077 increment, 9080 time out, 9083
    /// withdrawal, 8338 feed), so each name stands for the parameter of that id. The decoder also writes plain defaults.
    /// </summary>
    public partial class ChipsBreakerFunction
    {
        /// <summary><see cref="EndPositionX"/> (2879).</summary>
        public DecodedValue<double> Ds_d { get { return this.EndPositionX; } set { this.EndPositionX = value; } }

        /// <summary><see cref="EndPositionY"/> (2873).</summary>
        public DecodedValue<double> Ds_w { get { return this.EndPositionY; } set { this.EndPositionY = value; } }

        /// <summary><see cref="EndPositionZ"/> (3165).</summary>
        public DecodedValue<double> Ds_p { get { return this.EndPositionZ; } set { this.EndPositionZ = value; } }

        /// <summary><see cref="Increment"/> (9077).</summary>
        public DecodedValue<double> Dr { get { return this.Increment; } set { this.Increment = value; } }

        /// <summary><see cref="TimeOut"/> (9080).</summary>
        public DecodedValue<double> M { get { return this.TimeOut; } set { this.TimeOut = value; } }

        /// <summary><see cref="Withdrawal"/> (9083).</summary>
        public DecodedValue<double> N { get { return this.Withdrawal; } set { this.Withdrawal = value; } }

        /// <summary><see cref="Feed"/> (8338).</summary>
        public DecodedValue<double> Semi { get { return this.Feed; } set { this.Feed = value; } }
    }
}
