using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine parameters of the document: its machine (<see cref="DocumentBase.Machine"/>).</summary>
        public MachineBase MachineParameters
        {
            get { return Machine; }
        }
    }
}

namespace Obnotec.TISIS.Controls.Library.EditLibraryTool
{
    public partial class EditLibraryToolWindow
    {
        /// <summary>The machine the edited library tool is for (the document's machine).</summary>
        public MachineBase MachineParameters { get; set; }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The settings a document's program is made with (Document.ProgramSettings.Configuration): the user's settings.</summary>
    public class DocumentProgramSettings
    {
        public DocumentProgramSettings(Obnotec.TISIS.Settings.Configuration.Settings _Configuration)
        {
            Configuration = _Configuration;
        }

        public Obnotec.TISIS.Settings.Configuration.Settings Configuration { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        public DocumentProgramSettings ProgramSettings
        {
            get
            {
                MainViewModel l_Main = MainViewModel ?? MainViewModel.Instance;
                return new DocumentProgramSettings(l_Main != null ? l_Main.Settings : null);
            }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    internal static class SettingsLibraryNamesCatalog
    {
        extension(Settings _Settings)
        {
            /// <summary>The library settings (<see cref="Settings.Library"/>).</summary>
            public LibrarySettings LibrarySettings => _Settings.Library;
        }
    }
}
