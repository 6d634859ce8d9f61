
namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the ActiveToolValue that it does not declare.</summary>
    public partial class ActiveToolValue
    {
        /// <summary>Value the function classes keep on the ActiveToolValue (the dialects set or read it; nothing else declares it).</summary>
        public int SubNumber { get; set; }

        /// <summary>Value the function classes keep on the ActiveToolValue (the dialects set or read it; nothing else declares it).</summary>
        public int TurretNumber { get; set; }

        /// <summary>Value the function classes keep on the ActiveToolValue (the dialects set or read it; nothing else declares it).</summary>
        public int TurretPlace { get; set; }
    }
}
