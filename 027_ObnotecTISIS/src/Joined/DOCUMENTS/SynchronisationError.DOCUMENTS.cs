namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// The error list opens the editor of a synchronisation error by the name of its program.
    /// </summary>
    public partial class SynchronisationError
    {
        public string Filename
        {
            get { return this.Program == null ? null : this.Program.Name; }
        }
    }
}
