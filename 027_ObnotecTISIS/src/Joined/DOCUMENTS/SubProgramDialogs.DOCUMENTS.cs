namespace Obnotec.TISIS.Controls.SubProgram
{
    /// <summary>
    /// SubProgramUtils reads the dialog's path as Channel and its number as ProgramNr.
    /// </summary>
    public partial class CreateSubProgramWindow
    {
        public int Channel
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        public int ProgramNr
        {
            get { return this.Number; }
            set { this.Number = value; }
        }
    }

    /// <summary>
    /// SubProgramUtils reads the dialog's path as Channel and its number as SubProgramNr.
    /// </summary>
    public partial class DuplicateSubProgram
    {
        public int Channel
        {
            get { return this.Path; }
            set { this.Path = value; }
        }

        public int SubProgramNr
        {
            get { return this.Number; }
            set { this.Number = value; }
        }
    }
}
