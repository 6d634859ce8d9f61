using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.DocumentFeatures;
using DbPosition = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The machine the add-article window reloads for the document's machine type
    /// (Document.Machine = new MachineDescription(type.GetMachineDefinition())): it stands for the
    /// machine and is handed to the document as that machine.
    /// </summary>
    public class MachineDescription
    {
        public MachineDescription(MachineBase _Machine)
        {
            Machine = _Machine;
        }

        public MachineBase Machine { get; private set; }

        public static implicit operator MachineBase(MachineDescription _Description)
        {
            return _Description != null ? _Description.Machine : null;
        }
    }

    /// <summary>
    /// The machine's positions the document shows in the add-article window, in the order they are
    /// laid out: by tool system, then by display position.
    /// </summary>
    public class PositionToolCollection : ObservableCollection<DbPosition>
    {
        public PositionToolCollection(IEnumerable<DbPosition> _Positions)
            : base(_Positions ?? Enumerable.Empty<DbPosition>())
        {
        }

        public static IEnumerable<DbPosition> Order(IEnumerable<DbPosition> _Positions)
        {
            return (_Positions ?? Enumerable.Empty<DbPosition>()).OrderBy(_P => _P.ToolSystemIdentifier).ThenBy(_P => _P.DisplayPosition).ToList();
        }
    }

    /// <summary>The machine positions of a part (PartFile.Positions): read from the machine of its type.</summary>
    public class PartPositions
    {
        private readonly PartFile m_Part;

        public PartPositions(PartFile _Part)
        {
            m_Part = _Part;
        }

        /// <summary>The positions of the machine of the given type; none when no machine is known for it.</summary>
        public IList<DbPosition> Load(EnumMachineType _MachineType, object _Configuration)
        {
            MachineBase l_Machine = AddArticleModelCatalog.MachineOf(m_Part, _MachineType);
            return l_Machine != null && l_Machine.Positions != null ? l_Machine.Positions : new List<DbPosition>();
        }
    }

    /// <summary>
    /// Records the signature of the tool catalogues before an edit (SaveCurrentState) and compares
    /// it after (RegisterModification): a changed signature counts as a modification.
    /// </summary>
    public static class ModificationsManager
    {
        private static string s_SavedSignature;

        public static bool HasModifications { get; private set; }

        public static event System.EventHandler Modified;

        public static void SaveCurrentState(string _Signature)
        {
            s_SavedSignature = _Signature;
        }

        public static void RegisterModification(string _Signature)
        {
            if (_Signature != s_SavedSignature)
            {
                HasModifications = true;
                System.EventHandler l_Handler = Modified;
                if (l_Handler != null)
                {
                    l_Handler(null, System.EventArgs.Empty);
                }
            }
            s_SavedSignature = _Signature;
        }
    }

    internal static class AddArticleModelCatalog
    {
        /// <summary>
        /// The machine of a part: that of the open document showing it, else a new machine of its
        /// type (<see cref="DatabaseManager.GetMachine(EnumMachineType)"/>).
        /// </summary>
        internal static MachineBase MachineOf(PartFile _Part, EnumMachineType _MachineType)
        {
            MainViewModel l_Main = MainViewModel.Instance;
            if (l_Main != null && l_Main.Documents != null)
            {
                ProgramDocumentBase l_Document = l_Main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_D => _D.PartFile == _Part);
                if (l_Document != null && l_Document.Machine != null)
                {
                    return l_Document.Machine;
                }
            }
            return _MachineType.GetMachineDefinition();
        }

        private static MachineBase MachineOf(PartFile _Part)
        {
            EnumMachineType l_Type = _Part != null && _Part.Informations != null ? _Part.Informations.MachineType : EnumMachineType.Unknown;
            return MachineOf(_Part, l_Type);
        }

        extension(EnumMachineType _MachineType)
        {
            /// <summary>The machine of the type (<see cref="DatabaseManager.GetMachine(EnumMachineType)"/>); null when none is known.</summary>
            public MachineBase GetMachineDefinition()
            {
                return DatabaseManager.GetMachine(_MachineType) as MachineBase;
            }
        }

        extension(PartFile _Part)
        {
            /// <summary>The locations of the part's machine.</summary>
            public IList<Location> Locations
            {
                get
                {
                    MachineBase l_Machine = MachineOf(_Part);
                    return l_Machine != null && l_Machine.Locations != null ? l_Machine.Locations : new List<Location>();
                }
            }

            /// <summary>The tool systems of the part's machine.</summary>
            public IList<ToolSystem> ToolSystems
            {
                get
                {
                    MachineBase l_Machine = MachineOf(_Part);
                    return l_Machine != null && l_Machine.ToolSystems != null ? l_Machine.ToolSystems : new List<ToolSystem>();
                }
            }

            public PartPositions Positions => new PartPositions(_Part);
        }

        extension(ObservableCollection<Program> _Programs)
        {
            /// <summary>The channels of the part: one program per path.</summary>
            public IEnumerable<Program> Channels => _Programs;
        }

        extension(Program _Program)
        {
            /// <summary>The tool catalogue (path) the channel works with (<see cref="Program.Path"/>).</summary>
            public int ToolCatalogId => _Program.Path;
        }

        extension(ToolSystemDisplay)
        {
            /// <summary>A display for each tool system, with one position display per position of the system.</summary>
            public static ObservableCollection<ToolSystemDisplay> Create(IEnumerable<ToolSystem> _ToolSystems)
            {
                ObservableCollection<ToolSystemDisplay> l_Displays = new ObservableCollection<ToolSystemDisplay>();
                foreach (ToolSystem l_ToolSystem in _ToolSystems ?? Enumerable.Empty<ToolSystem>())
                {
                    ToolSystemDisplay l_Display = new ToolSystemDisplay();
                    l_Display.Toolsystem = l_ToolSystem;
                    foreach (DbPosition l_Position in l_ToolSystem.Positions ?? new List<DbPosition>())
                    {
                        PositionDisplay l_PositionDisplay = new PositionDisplay();
                        l_PositionDisplay.Position = l_Position.Number;
                        l_PositionDisplay.Description = l_Position.Description;
                        l_PositionDisplay.DisplayPosition = l_Position.DisplayPosition;
                        l_Display.PositionDisplays.Add(l_PositionDisplay);
                    }
                    l_Displays.Add(l_Display);
                }
                return l_Displays;
            }
        }

        extension(PositionDisplay _Position)
        {
            /// <summary>The code by which the position and its article are matched: the position number.</summary>
            public int ProgramCode => _Position.Position;
        }

        extension(DocumentToolManager _Manager)
        {
            /// <summary>The tool catalogues of the document's part.</summary>
            public ObservableTrackableCollection<ToolCatalog> Catalogs => _Manager.Document.PartFile.ToolCatalogs;

            /// <summary>Brings the articles' positions up to date after a change (<see cref="DocumentToolManager.UpdateArticlePosition"/>).</summary>
            public void Update()
            {
                _Manager.UpdateArticlePosition();
            }
        }

        extension(ObservableTrackableCollection<ToolCatalog> _Catalogs)
        {
            /// <summary>
            /// A text standing for the catalogues' content: each catalogue's id with the number and
            /// position of each of its articles. Two equal signatures mean nothing was moved.
            /// </summary>
            public string Signature
            {
                get
                {
                    StringBuilder l_Builder = new StringBuilder();
                    foreach (ToolCatalog l_Catalog in _Catalogs)
                    {
                        l_Builder.Append(l_Catalog.Id).Append(':');
                        foreach (ToolArticle l_Article in l_Catalog.ToolArticles)
                        {
                            l_Builder.Append(l_Article.Number).Append('@').Append(l_Article.Position).Append(',');
                        }
                        l_Builder.Append(';');
                    }
                    return l_Builder.ToString();
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    using Obnotec.TISIS.Controls.AddArticle;

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The tool system view showing the document in the add-article window.</summary>
        public ToolSystemView ToolSystemView { get; set; }

        /// <summary>The machine's positions shown in the add-article window.</summary>
        public PositionToolCollection PositionTools { get; set; }
    }
}
