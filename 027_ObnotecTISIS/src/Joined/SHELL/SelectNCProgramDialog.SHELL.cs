// The home tab's retrieval reads the chosen program as SelectedNCProgramInfo and sets and reads back
// whether the whole file is to be retrieved (IsGetWholeFile).
namespace Obnotec.TISIS.Controls.RetrieveNCProgram
{
    public partial class SelectNCProgramDialog
    {
        private bool isGetWholeFile;

        /// <summary>Whether the whole file is retrieved rather than the program alone.</summary>
        public bool IsGetWholeFile
        {
            get { return this.isGetWholeFile; }
            set
            {
                this.isGetWholeFile = value;
                this.OnPropertyChanged();
            }
        }

        /// <summary>The selected program (SelectedNCProgram).</summary>
        public Obnotec.TISIS.Services.Focas.Data.NCProgramInfo SelectedNCProgramInfo
        {
            get { return this.SelectedNCProgram; }
        }
    }
}
