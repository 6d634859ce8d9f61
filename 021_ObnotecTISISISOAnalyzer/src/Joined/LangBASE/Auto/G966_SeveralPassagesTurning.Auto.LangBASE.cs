using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Values the function classes keep on the G966_SeveralPassagesTurning that it does not declare.</summary>
    public partial class G966_SeveralPassagesTurning
    {
        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> B { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> D { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> E { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> F { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> H { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> I { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> J { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> N { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> P { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Q { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> R { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> S { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> T { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> U { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> V { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> W { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> X { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> XI { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> XP { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Y { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Z { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ZI { get; set; }

        /// <summary>Value the function classes keep on the G966_SeveralPassagesTurning (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ZP { get; set; }
    }
}
