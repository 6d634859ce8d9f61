namespace Obnotec.TISIS.ProgramingError
{
    using Obnotec.DNCLib.Part.Data;

    // The name under which the succession checker sets the program an error belongs to.
    public abstract partial class ProgramingErrorBase
    {
        /// <summary>The program the error belongs to (<see cref="Program"/>).</summary>
        public Program Source
        {
            get { return Program; }
            set { Program = value; }
        }
    }
}
