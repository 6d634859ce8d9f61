// The document generator sets an error's message (ErrorMessage); the errors that
// build their headline themselves keep the set message as their detail message.
namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        private string m_ErrorMessage;

        /// <summary>Keeps the message set through <see cref="ErrorMessage"/>.</summary>
        protected virtual void SetErrorMessage(string _Message)
        {
            m_ErrorMessage = _Message;
        }
    }

    public partial class GeneratorError
    {
        /// <summary>The set message is the error's detail message.</summary>
        protected override void SetErrorMessage(string _Message)
        {
            ErrorDetailMessage = _Message;
        }
    }

    public partial class SynchronisationError
    {
        /// <summary>The set message is the error's detail message.</summary>
        protected override void SetErrorMessage(string _Message)
        {
            ErrorDetailMessage = _Message;
        }
    }
}

namespace Obnotec.TISIS.ProgramingError
{
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>Kind of the program the error belongs to.</summary>
        protected ProgramCharacteristics _programCharacteristics => new ProgramCharacteristics(Program);
    }

    /// <summary>Kind of a program: the part program (the main program of the succession) or a pallet program.</summary>
    public sealed class ProgramCharacteristics
    {
        public ProgramCharacteristics(Obnotec.DNCLib.Part.Data.Program _Program)
        {
            IsPartProgram = _Program?.MainProgram;
        }

        /// <summary>True for the part program, false for a pallet program, null without a program.</summary>
        public bool? IsPartProgram { get; }
    }
}

namespace Obnotec.TISIS.DataUI.Model
{
    /// <summary>The kinds of program a command works on.</summary>
    public enum CommandMode
    {
        PartProgram,
        PalletProgram,
    }
}

namespace Obnotec.TISIS.ProgramingError
{
    public partial class ProgramError
    {
        /// <summary>True when the error is about a virtual tool (such an error may be skipped before generation).</summary>
        public bool IsVirtual { get; set; }
    }
}
