using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Shifting
{
    /// <summary>Values the function classes keep on the AddingShiftingG52_1 that it does not declare.</summary>
    public partial class AddingShiftingG52_1
    {
        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Ivalue { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Jvalue { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> Kvalue { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Rvalue { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Xvalue { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public string IvalueAxe { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public string JvalueAxe { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public string KvalueAxe { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public string RvalueAxe { get; set; }

        /// <summary>Value the function classes keep on the AddingShiftingG52_1 (the dialects set or read it; nothing else declares it).</summary>
        public string XvalueAxe { get; set; }
    }
}
