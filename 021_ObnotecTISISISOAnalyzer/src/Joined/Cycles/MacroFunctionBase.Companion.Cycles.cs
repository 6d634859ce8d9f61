// Members the post-processor cycles (G946_PP, G945_PP_CTGT) call on their macro base that it does not declare: the letter keys
// of their parameters, the presence test, the parameter read, and the companion M-codes. A companion with one code
// is the single M-code of MCode (first slot, with 4 and 20 after it); the three-code form passes the same 4 as
// second code and is ThreeMCode; the trailing null is the delay both take.

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>True when the letter was programmed in the block (<see cref="ParameterHasValue"/>).</summary>
        protected bool IsAvailable(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Reads the programmed value of the letter into <paramref name="_Value"/>; an absent letter leaves it as it
        /// is. Every caller passes the flags (true, true, false); what they change is not shown.
        /// </summary>
        protected void AssignParameterValue<T>(ref T _Value, string _Letter, bool _Flag1, bool _Flag2, bool _Flag3)
        {
            if (ParameterHasValue(_Letter))
            {
                _Value = ParameterValue<T>(_Letter);
            }
        }

        /// <summary>Companion M-code of the block (<see cref="MCode"/>).</summary>
        protected void SetCompanion(int _Code, double? _Delay) { MCode(_Code, _Delay); }

        /// <summary>Companion of three M-codes in one block (<see cref="ThreeMCode"/>).</summary>
        protected void SetCompanion(int _FirstCode, int _SecondCode, int _ThirdCode, double? _Delay) { ThreeMCode(_FirstCode, _SecondCode, _ThirdCode, _Delay); }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    /// <summary>Program letters of the post-processor cycles' parameters (their MacroParameters KeyName).</summary>
    internal static class MacroDictionary
    {
        internal const string A = nameof(A);
        internal const string B = nameof(B);
        internal const string C = nameof(C);
    }

    /// <summary>New state of a pneumatic device: 1 switches it on (the G946 cycles: "only the value 1 extends").</summary>
    internal enum MacroE3_NewState
    {
        On = 1,
    }

    /// <summary>
    /// Values of the G945 post-processor cleaning cycle (G945_PP_CTGT) compared with its A and B words and passed as
    /// companion code; the sibling cycles read the same values from the hidden constants, so they stay hidden here.
    /// </summary>
    internal static class MacroE3_SpindleDirection
    {
        internal static int Clockwise { get { throw new System.NotSupportedException("MacroE3_SpindleDirection.Clockwise is a hidden constant."); } }
    }

    internal static class MacroE9_BackSpindleCleningActionOption
    {
        internal static int Start { get { throw new System.NotSupportedException("MacroE9_BackSpindleCleningActionOption.Start is a hidden constant."); } }
    }

    internal static class MacroE9_CleaningOptionForBackSpindleCleaning
    {
        internal static int JustOneStroke { get { throw new System.NotSupportedException("MacroE9_CleaningOptionForBackSpindleCleaning.JustOneStroke is a hidden constant."); } }

        internal static int Dwell { get { throw new System.NotSupportedException("MacroE9_CleaningOptionForBackSpindleCleaning.Dwell is a hidden constant."); } }
    }
}
