// Names the tools view's parts (ToolsMainView.cs, .Document.cs, .Drop, .xaml.cs) read that stand nowhere: the
// shared filter of the extra tool group (DelegateCache), the machine's controllers and the turning
// channels (HasActiveChannel), the mill document and its machine model (IsPto), the reference catalogue
// of exit positions (sort by exit position), an article's catalogue with its locations kept aside while
// its tools are replaced, and the enabled tool systems.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The filters shared by every tool group of the view (one instance).</summary>
        private sealed class DelegateCache
        {
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>The article carries a reference code the catalogues can be matched with.</summary>
            public bool HasMatchingCode(ToolArticle _Article)
            {
                return _Article != null && !string.IsNullOrEmpty(_Article.ReferenceCode);
            }
        }
    }

    internal static class ToolsMainViewNames
    {
        /// <summary>The open program document whose part holds the program.</summary>
        private static ProgramDocumentBase DocumentOf(Func<ProgramDocumentBase, bool> _Match)
        {
            MainViewModel l_Main = MainViewModel.Instance;
            return l_Main != null && l_Main.Documents != null
                ? l_Main.Documents.OfType<ProgramDocumentBase>().FirstOrDefault(_D => _D.PartFile != null && _Match(_D))
                : null;
        }

        extension(MachineBase _Machine)
        {
            /// <summary>
            /// The controllers of the machine: the programs of the part it runs, each holding its channels
            /// (none when no open document runs the machine).
            /// </summary>
            public IList<Program> Controllers
            {
                get
                {
                    ProgramDocumentBase l_Document = DocumentOf(_D => _D.Machine == _Machine);
                    return l_Document != null ? l_Document.PartFile.Programs : new ObservableCollection<Program>();
                }
            }
        }

        extension(ProgramChannel _Channel)
        {
            /// <summary>A tool system of the channel's path on the machine is a turning one.</summary>
            public bool IsTurningChannel
            {
                get
                {
                    ProgramDocumentBase l_Document = DocumentOf(_D => _D.PartFile.Programs.Any(_P => _P.ProgramChannels.Contains(_Channel)));
                    MachineBase l_Machine = l_Document != null ? l_Document.Machine : null;
                    return l_Machine != null && l_Machine.ToolSystems != null
                        && l_Machine.ToolSystems.Any(_S => _S.PathNumber == _Channel.Path && _S.Type == EnumToolSystemType.Turning);
                }
            }
        }

        extension(ToolSystemDisplay _Display)
        {
            /// <summary>The tool system is one the articles can be mounted on (a type is given).</summary>
            public bool IsEnabled => _Display.Toolsystem != null && _Display.Toolsystem.Type != EnumToolSystemType.None;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The catalogue of the shown part that holds the article (null when none does).</summary>
            public ToolCatalog Catalog
            {
                get
                {
                    ProgramDocumentBase l_Document = DocumentOf(_D => _D.PartFile.ToolCatalogs.Any(_C => _C.ToolArticles.Contains(_Article)));
                    return l_Document != null ? l_Document.PartFile.ToolCatalogs.FirstOrDefault(_C => _C.ToolArticles.Contains(_Article)) : null;
                }
            }
        }

        /// <summary>The reference locations of a catalogue's articles kept aside by ResetLocations.</summary>
        private static readonly ConditionalWeakTable<ToolCatalog, Dictionary<ToolArticle, List<string>>> s_KeptLocations = new ConditionalWeakTable<ToolCatalog, Dictionary<ToolArticle, List<string>>>();

        extension(ToolCatalog _Catalog)
        {
            /// <summary>Keeps the reference locations of the catalogue's articles aside and clears them.</summary>
            public void ResetLocations()
            {
                Dictionary<ToolArticle, List<string>> l_Kept = new Dictionary<ToolArticle, List<string>>();
                foreach (ToolArticle l_Article in _Catalog.ToolArticles)
                {
                    l_Kept[l_Article] = l_Article.ReferenceLocations.ToList();
                    l_Article.ReferenceLocations.Clear();
                }
                s_KeptLocations.AddOrUpdate(_Catalog, l_Kept);
            }

            /// <summary>Gives the articles back the reference locations kept by ResetLocations.</summary>
            public void RestoreLocations()
            {
                Dictionary<ToolArticle, List<string>> l_Kept;
                if (!s_KeptLocations.TryGetValue(_Catalog, out l_Kept))
                {
                    return;
                }
                s_KeptLocations.Remove(_Catalog);
                foreach (KeyValuePair<ToolArticle, List<string>> l_Entry in l_Kept)
                {
                    foreach (string l_Location in l_Entry.Value)
                    {
                        l_Entry.Key.ReferenceLocations.Add(l_Location);
                    }
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>A program document of a mill (PMG) machine: the machine model it was made for.</summary>
    public abstract class ProgramDocumentMill : ProgramDocumentBase
    {
        /// <summary>The machine model (<see cref="MachineModel"/>) of the document's PMG machine.</summary>
        public int PmgMachineType { get; set; }
    }

    /// <summary>The PMG machine models a mill document names.</summary>
    public enum MachineModel
    {
        TourPTO
    }

    public abstract partial class ProgramDocumentBase
    {
        private ToolCatalogReference m_ToolCatalogReference;

        /// <summary>The reference catalogue of the document: the exit positions of the position families.</summary>
        public ToolCatalogReference ToolCatalog_Reference
        {
            get
            {
                if (m_ToolCatalogReference == null)
                {
                    m_ToolCatalogReference = new ToolCatalogReference();
                }
                return m_ToolCatalogReference;
            }
            set { m_ToolCatalogReference = value; }
        }
    }

    /// <summary>The reference catalogue: the exit position of each family of positions.</summary>
    public sealed class ToolCatalogReference
    {
        public ToolCatalogReference()
        {
            CatalogPositions = new ObservableCollection<CatalogPosition>();
        }

        public ObservableCollection<CatalogPosition> CatalogPositions { get; set; }
    }

    /// <summary>A position of the reference catalogue: its family and its exit.</summary>
    public sealed class CatalogPosition
    {
        /// <summary>The family of positions.</summary>
        public int Family { get; set; }

        /// <summary>The family of positions (<see cref="Family"/>).</summary>
        public int? PositionsFamily
        {
            get { return Family; }
            set { Family = value ?? 0; }
        }

        /// <summary>The exit of the family.</summary>
        public int Exit { get; set; }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolGroup
    {
        /// <summary>The group of the shown document's tools view that lists the article (null when none does).</summary>
        public static explicit operator ToolGroup(ToolArticle _Article)
        {
            ToolsMainView l_View = ToolGroupNames.ShownView;
            return l_View != null && l_View.ToolGroups != null
                ? l_View.ToolGroups.FirstOrDefault(_G => _G.ToolArticles.Contains(_Article))
                : null;
        }
    }

    internal static class ToolGroupNames
    {
        /// <summary>The tools view of the shown document.</summary>
        internal static ToolsMainView ShownView
        {
            get
            {
                MainViewModel l_Main = MainViewModel.Instance;
                return l_Main != null && l_Main.Model != null ? l_Main.Model.ToolsMainView : null;
            }
        }

        extension(ToolGroup _Group)
        {
            /// <summary>Shows the group: the tools view that lists it selects it (nothing for no group).</summary>
            public void EnsureVisible()
            {
                ToolsMainView l_View = ShownView;
                if (_Group != null && l_View != null && l_View.ToolGroups != null && l_View.ToolGroups.Contains(_Group))
                {
                    l_View.SelectedToolGroup = _Group;
                }
            }
        }
    }
}

namespace Obnotec.TISIS.Manager
{
    /// <summary>The library manager of the main view model (<see cref="MainViewModel.LibraryManager"/>).</summary>
    public static class LibraryManager
    {
        public static Obnotec.TISIS.Library.LibraryManager Instance
        {
            get { return MainViewModel.Instance != null ? MainViewModel.Instance.LibraryManager : null; }
        }
    }
}

namespace Obnotec.TISIS.Library
{
    public partial class LibraryManager
    {
        private bool m_EditMode;

        /// <summary>The libraries are being edited (the predefined-parameter flyout stays closed).</summary>
        public bool EditMode
        {
            get { return m_EditMode; }
            set
            {
                m_EditMode = value;
                OnPropertyChanged();
            }
        }
    }
}
