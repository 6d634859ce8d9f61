// The tools view's support data (ToolsMainView.ToolPositions): whether the view shows the counter-operation
// supports, the physical support files of the identifiers created in the view (Files), and the
// names it reads them by.
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Obnotec.TISIS.Package.Model;
using TISIS.TspkManager;

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        private bool m_IsCounterOperation;
        private readonly ObservableCollection<ArticlePhysicalSupportFile> m_Files = new ObservableCollection<ArticlePhysicalSupportFile>();

        /// <summary>The view shows the counter-operation supports of the articles (their CounterSupportType).</summary>
        public bool IsCounterOperation
        {
            get { return m_IsCounterOperation; }
            set { m_IsCounterOperation = value; OnPropertyChanged(nameof(IsCounterOperation)); }
        }

        /// <summary>The physical support files of the identifiers created in the view (one per identifier part).</summary>
        public ObservableCollection<ArticlePhysicalSupportFile> Files
        {
            get { return m_Files; }
        }

        /// <summary>The identifier kinds the identifier combo tells apart.</summary>
        private static class IdentifierDisplayType
        {
            public const EnumIdentifierDisplayType New = EnumIdentifierDisplayType.New;
        }
    }

    internal static class PhysicalSupportNamesCatalog
    {
        extension(ArticlePhysicalSupportFile _File)
        {
            /// <summary>The identifier part the file holds the support of (its support's identifier).</summary>
            public int Part => _File.PhysicalSupport != null ? _File.PhysicalSupport.Identifier : 0;
        }
    }
}
