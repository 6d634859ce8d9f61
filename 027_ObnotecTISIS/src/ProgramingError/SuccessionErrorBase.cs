/*
 * The shared base for errors found where one program follows another. It holds the source and
 * destination programs as plain settable references and sets AllowSingleErrorMessage to false for
 * every error derived from it.
 */
namespace Obnotec.TISIS.ProgramingError
{
    using Obnotec.DNCLib.Part.Data;

    public abstract partial class SuccessionErrorBase : ProgramingErrorBase
    {
        #region Constructors

        protected SuccessionErrorBase()
        {
        }

        #endregion

        #region Fields

        private Program sourceProgram;
        private Program destinationProgram;

        #endregion

        #region Properties

        public Program SourceProgram
        {
            get => this.sourceProgram;
            set => this.sourceProgram = value;
        }

        public Program DestinationProgram
        {
            get => this.destinationProgram;
            set => this.destinationProgram = value;
        }

        public override bool AllowSingleErrorMessage => false;

        #endregion
    }
}
