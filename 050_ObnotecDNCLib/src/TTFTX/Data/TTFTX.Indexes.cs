namespace Obnotec.DNCLib.TTFTX.Data
{
    /// <summary>
    /// Names under which the main program's TTFTX import reads a variable's number and name.
    /// </summary>
    public partial class TTFTXVariable
    {
        /// <summary>Number of the variable (<see cref="Number"/>).</summary>
        public int Index => Number;

        /// <summary>Name of the variable (<see cref="Name"/>).</summary>
        public string Code => Name;
    }

    /// <summary>
    /// Name under which the main program's TTFTX import reads a program's number.
    /// </summary>
    public partial class TTFTXProgram
    {
        /// <summary>Number of the program (<see cref="Id"/>).</summary>
        public int Index => Id;
    }
}
