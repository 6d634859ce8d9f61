using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.MCodeStruture
{
    /// <summary>
    /// Pairs the decoding and programming line numbers with an optional decoding M code and a
    /// delay.
    /// </summary>
    public partial class MCodeChannel : ICloneable
    {
        private int mCodeDecodingChannel;

        private MCode decodingMCode;

        private double delay;

        private int mCodeProgrammingChannel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MCodeChannel" /> class.
        /// </summary>
        public MCodeChannel()
        {
            // No M code is set by default. Callers and Clone must allow DecodingMCode to be null.
            this.DecodingMCode = null;
            // Both channel numbers default to predefined constants. They are cast to int, so the
            // constants may be of another numeric type.
            this.MCodeDecodingChannel = (int)Constants.LINE_MCODE_DECODING;
            this.MCodeProgrammingChannel = (int)Constants.LINE_MCODE_PROGRAMMING_SETTING;
        }

        /// <summary>
        /// Gets or sets the M code decoding channel. Number of line predefined
        /// </summary>
        /// <value>The M code decoding channel.</value>
        public int MCodeDecodingChannel { get => mCodeDecodingChannel; set => mCodeDecodingChannel = value; }

        /// <summary>
        /// Gets or sets the decoding M code.
        /// </summary>
        /// <value>The decoding M code.</value>
        public MCode DecodingMCode { get => decodingMCode; set => decodingMCode = value; }

        /// <summary>
        /// Gets or sets the delay.
        /// </summary>
        /// <value>The delay.</value>
        public double Delay { get => delay; set => delay = value; }

        /// <summary>
        /// Gets or sets the M code programming channel.
        /// </summary>
        /// <value>The M code programming channel.</value>
        public int MCodeProgrammingChannel { get => mCodeProgrammingChannel; set => mCodeProgrammingChannel = value; }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns>MCodeChannel.</returns>
        public object Clone()
        {
            // Delay and both channel numbers are copied by value. The M code chain is deep-copied,
            // and the null-conditional keeps a channel with no M code cloning to null instead of
            // throwing.
            var newMCodeChannel = new MCodeChannel
            {
                MCodeDecodingChannel = this.MCodeDecodingChannel,
                MCodeProgrammingChannel = this.MCodeProgrammingChannel,
                Delay = this.Delay,
                DecodingMCode = (MCode)this.DecodingMCode?.Clone()
            };

            return newMCodeChannel;
        }
    }
}
