using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    /// <summary>
    /// Simple function indicates a command to the machine.
    /// This function have not any arguments. It's a simple call to the machine.
    /// </summary>
    public abstract partial class ThreeMCodeFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        protected ThreeMCodeFunctionBase() :
            base()
        {
            // Every derived function starts with this configured duration unless it overrides it.
            Duration = EmbeddedDataReader.GetDouble(89132);
            // The code-with-variable strings start empty rather than null, so readers need no null
            // check.
            FirstCodeWithVariable = "";
            SecondCodeWithVariable = "";
            ThirdCodeWithVariable = "";
        }

        public string FirstCodeWithVariable { get; set; }
        /// <summary>
        /// The integer codes are left at zero until set.
        /// </summary>
        public int FirstCode { get; set; }
        public string SecondCodeWithVariable { get; set; }
        public int SecondCode { get; set; }
        public string ThirdCodeWithVariable { get; set; }
        public int ThirdCode { get; set; }
        public double AnticipatedDelay { get; set; }
        public double Duration { get; set; }
    }
}
