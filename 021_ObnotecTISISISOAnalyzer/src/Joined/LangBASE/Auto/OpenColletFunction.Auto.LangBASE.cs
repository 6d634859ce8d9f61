using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>Values the function classes keep on the OpenColletFunction that it does not declare.</summary>
    public partial class OpenColletFunction
    {
        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public int MCodeValue { get; set; }

        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public int MCodeValue2 { get; set; }

        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public int MCodeValue3 { get; set; }

        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public CodeElement Token { get; set; }

        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public double _next_value { get; set; }

        /// <summary>Value the function classes keep on the OpenColletFunction (the dialects set or read it; nothing else declares it).</summary>
        public double _speed { get; set; }
    }
}
