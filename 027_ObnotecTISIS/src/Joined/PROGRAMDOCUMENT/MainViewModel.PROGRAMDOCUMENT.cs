// The main window as the program document reaches it (its main view model) and the
// recent files list it adds saved files to.
using Obnotec.TISIS.MRU;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The recent files list (<see cref="MRUStore"/>).</summary>
        public MRUStore FileHistory
        {
            get { return this.MRUStore; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class ProgramDocument
    {
        /// <summary>The main view model of the application window the document is shown in (<see cref="DocumentBase.MainViewModel"/>).</summary>
        public MainViewModel MainWindow
        {
            get { return this.MainViewModel; }
        }
    }
}
