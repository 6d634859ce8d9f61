// Members the machine variants of the cycles (G902/G908 EvoDECO, G908_BASE) call on their macro base that it does
// not declare: the parameter test and read under their names, the post codes a cycle adds to the block, and the
// two calls whose target no caller identifies.
using System;
using Obnotec.TISIS.ISOAnalyzer.Cycles;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>
        /// Start of every cycle's execution, which tells whether the function runs as main or auxiliary function
        /// ("saber si la función está principal o auxiliar"); no caller shows where that state is read or kept.
        /// </summary>
        protected void ExecutionInitialization()
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool ParameterExist(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Reads the integer letter into <paramref name="_Value"/> (<see cref="IntArgumentInitialyzer"/>); the value
        /// starts at 0, so an absent optional letter still leaves it assigned. <paramref name="isIntOra"/> is passed
        /// by every caller as true; what its false case changes is not shown.
        /// </summary>
        protected void FillParameterInt(out int _Value, string _Letter, bool _Absolute, bool _Optional, bool isIntOra = false)
        {
            _Value = 0;
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Absolute);
        }

        /// <summary>
        /// Adds an ISO code to the block's post-processor text (<see cref="PostProcessorData"/>), as the M-code
        /// helpers do while the macro writes ISO text; <see cref="PostCodePosition.After"/> appends it. The two
        /// texts (French, English) and the two trailing arguments are passed as "unused"/null by every caller.
        /// </summary>
        protected void AddPostCodeAtPosition(string _Code, PostCodePosition _Position, string _TextFr, string _TextEn, object _Argument1, object _Argument2)
        {
            if (this.PostProcessor)
            {
                this.PostProcessorData.ISOCode.Append(_Code);
            }
        }

        /// <summary>Readable note shown for the block (G908 standard coolant); no member stands for such notes.</summary>
        protected void AddISOAnalyzerSymbolString(string _Text, object _Argument)
        {
            throw new NotSupportedException("target not determined");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Where a cycle's post code goes relative to its block.</summary>
    public enum PostCodePosition
    {
        After,
    }
}
