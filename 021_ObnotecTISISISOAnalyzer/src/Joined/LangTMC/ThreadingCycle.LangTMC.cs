using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    /// <summary>
    /// The G933 words as the TMC base language's decoder (TMCISOLanguageBase.DecodeG933Function.cs) reads and writes them: <c>A(value)</c>
    /// stores the word, <c>A()</c> gives it back. A, C and P are the cycle's own parameters under those letters
    /// (StartThreadingZ is G933_A, FinishPassHeight is G933_C, Pitch is built on address P); the decoder's D, H, I, J, K, Q
    /// and R have another type than, or no, parameter of the cycle under that letter, so they are kept as read.
    /// </summary>
    public partial class ThreadingCycle
    {
        private FunctionParameter<double> m_D;
        private FunctionParameter<int> m_H;
        private FunctionParameter m_I;
        private FunctionParameter m_J;
        private FunctionParameter<int> m_K;
        private FunctionParameter<double> m_Q;
        private FunctionParameter<double> m_R;

        /// <summary>Word A: <see cref="StartThreadingZ"/>.</summary>
        public FunctionParameter<double> A() { return this.StartThreadingZ; }
        /// <summary>Word A: <see cref="StartThreadingZ"/>.</summary>
        public void A(FunctionParameter<double> _Value) { this.StartThreadingZ = _Value; }

        /// <summary>Word C: <see cref="FinishPassHeight"/>.</summary>
        public FunctionParameter<double> C() { return this.FinishPassHeight; }
        /// <summary>Word C: <see cref="FinishPassHeight"/>.</summary>
        public void C(FunctionParameter<double> _Value) { this.FinishPassHeight = _Value; }

        /// <summary>Word P: <see cref="Pitch"/>.</summary>
        public FunctionParameter<double> P() { return this.Pitch; }
        /// <summary>Word P: <see cref="Pitch"/>.</summary>
        public void P(FunctionParameter<double> _Value) { this.Pitch = _Value; }

        /// <summary>Word D as the TMC decoder reads it.</summary>
        public FunctionParameter<double> D() { return this.m_D; }
        /// <summary>Word D as the TMC decoder reads it.</summary>
        public void D(FunctionParameter<double> _Value) { this.m_D = _Value; }

        /// <summary>Word H as the TMC decoder reads it.</summary>
        public FunctionParameter<int> H() { return this.m_H; }
        /// <summary>Word H as the TMC decoder reads it.</summary>
        public void H(FunctionParameter<int> _Value) { this.m_H = _Value; }

        /// <summary>Word I as the decoders read it (an integer in the TMC base language, a real in SwissDT26NCE_5TWISO).</summary>
        public FunctionParameter I() { return this.m_I; }
        /// <summary>Word I as the decoders read it (an integer in the TMC base language, a real in SwissDT26NCE_5TWISO).</summary>
        public void I(FunctionParameter _Value) { this.m_I = _Value; }

        /// <summary>Word J as the decoders read it (an integer in the TMC base language, a real in SwissDT26NCE_5TWISO).</summary>
        public FunctionParameter J() { return this.m_J; }
        /// <summary>Word J as the decoders read it (an integer in the TMC base language, a real in SwissDT26NCE_5TWISO).</summary>
        public void J(FunctionParameter _Value) { this.m_J = _Value; }

        /// <summary>Word K as the TMC decoder reads it.</summary>
        public FunctionParameter<int> K() { return this.m_K; }
        /// <summary>Word K as the TMC decoder reads it.</summary>
        public void K(FunctionParameter<int> _Value) { this.m_K = _Value; }

        /// <summary>Word Q as the TMC decoder reads it.</summary>
        public FunctionParameter<double> Q() { return this.m_Q; }
        /// <summary>Word Q as the TMC decoder reads it.</summary>
        public void Q(FunctionParameter<double> _Value) { this.m_Q = _Value; }

        /// <summary>Word R as the TMC decoder reads it.</summary>
        public FunctionParameter<double> R() { return this.m_R; }
        /// <summary>Word R as the TMC decoder reads it.</summary>
        public void R(FunctionParameter<double> _Value) { this.m_R = _Value; }
    }
}
