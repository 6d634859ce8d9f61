using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.Tools.ToolNumberEdition
{
    /// <summary>The help manager options of the application (HelpManager option granted or not).</summary>
    internal enum EnumTISISHelpManagerOption
    {
        None,
        HelpManagerAvailability
    }

    /// <summary>The application rights as the tool number window asks them: an option's help manager state.</summary>
    internal static class TISISApplicationRight
    {
        public static EnumTISISHelpManagerOption GetApplicationRight(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option) ? EnumTISISHelpManagerOption.HelpManagerAvailability : EnumTISISHelpManagerOption.None;
        }
    }

    public partial class EditToolNumberWindow
    {
        private Visibility m_HelpButtonVisibility = Visibility.Collapsed;

        /// <summary>The help button is shown when the help manager is available.</summary>
        public Visibility HelpButtonVisibility
        {
            get { return m_HelpButtonVisibility; }
            set
            {
                m_HelpButtonVisibility = value;
                OnPropertyChanged(nameof(HelpButtonVisibility));
            }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ToolOwnerNamesCatalog
    {
        private static readonly ConditionalWeakTable<ProgramDocumentBase, List<int>> s_ExceptionalNumbers = new ConditionalWeakTable<ProgramDocumentBase, List<int>>();

        /// <summary>The part file of an open program document whose catalogues hold the article; null when none does.</summary>
        private static PartFile PartOf(ToolArticle _Article)
        {
            MainViewModel l_Main = MainViewModel.Instance;
            if (l_Main == null || l_Main.Documents == null || _Article == null)
            {
                return null;
            }
            return l_Main.Documents.OfType<ProgramDocumentBase>()
                .Select(_D => _D.PartFile)
                .FirstOrDefault(_P => _P != null && _P.ToolCatalogs != null && _P.ToolCatalogs.Any(_C => _C.ToolArticles.Contains(_Article)));
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The part (machine group of catalogues) the article belongs to.</summary>
            public PartFile MachineGroup => PartOf(_Article);

            /// <summary>The code by which the ISO program calls the article: its number.</summary>
            public int IsoCode => _Article.Number;
        }

        extension(Tool _Tool)
        {
            /// <summary>The part (lathe) whose catalogues hold the tool's article.</summary>
            public PartFile Lathe => PartOf(_Tool.ParentToolArticle);
        }

        extension(ProgramDocumentBase _Document)
        {
            /// <summary>
            /// The tool numbers of the document that are kept as exceptions to the numbering (the tool
            /// number window adds the numbers it lets through); one list per document.
            /// </summary>
            public List<int> GetExceptionalToolNumbers()
            {
                return s_ExceptionalNumbers.GetOrCreateValue(_Document);
            }
        }
    }
}

namespace Obnotec.TISIS.Views.CatalogView
{
    /// <summary>
    /// What the article catalogue view keeps while the catalogue is edited: the tool supports
    /// removed from it, by support id, with the name of the category they were removed from.
    /// </summary>
    internal static class ArticleCatalogHandling
    {
        private static readonly Dictionary<int, string> s_RemovedToolSupports = new Dictionary<int, string>();

        public static Dictionary<int, string> RemovedToolSupports
        {
            get { return s_RemovedToolSupports; }
        }
    }
}
