// What the tools view's support loading (ToolsMainView.ToolPositions) reads through SettingsManager and
// Symbology: the machine type and tool systems of the view's document, the support packages per
// machine type (the TSPK catalogue), and the application rights.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TISIS.TspkManager;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Package.Model;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The machine parameters of the tools view's document.</summary>
    public sealed class ToolsViewMachineParameters
    {
        private readonly Document.ProgramDocumentBase m_Document;

        public ToolsViewMachineParameters(Document.ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The document's machine type (<see cref="Document.ProgramDocumentBase.MachineType"/>).</summary>
        public EnumMachineType MachineType
        {
            get { return m_Document != null ? m_Document.MachineType : EnumMachineType.UNKNOWN; }
        }
    }

    /// <summary>The settings of the tools view's document: its machine parameters and tool systems.</summary>
    public sealed class ToolsViewSettings
    {
        private readonly Document.ProgramDocumentBase m_Document;

        public ToolsViewSettings(Document.ProgramDocumentBase _Document)
        {
            m_Document = _Document;
            MachineParameters = new ToolsViewMachineParameters(_Document);
        }

        public ToolsViewMachineParameters MachineParameters { get; private set; }

        /// <summary>The tool systems shown for the document (<see cref="Document.ProgramDocumentBase.ToolSystems"/>).</summary>
        public ObservableCollection<ToolSystemDisplay> ToolSystems
        {
            get { return m_Document != null && m_Document.ToolSystems != null ? m_Document.ToolSystems : new ObservableCollection<ToolSystemDisplay>(); }
        }
    }

    /// <summary>The support packages the tools view offers.</summary>
    public sealed class ToolsViewSymbology
    {
        /// <summary>The physical support files of the configured physical supports folder.</summary>
        public IEnumerable<ArticlePhysicalSupportFile> Supports
        {
            get { return PhysicalSupportHelper.ReadPhysicalSupportFiles(); }
        }

        /// <summary>The tool systems of the program shown (the systems the supports are mounted on).</summary>
        public IEnumerable<ToolSystemDisplay> Systems
        {
            get
            {
                MainViewModel l_Main = MainViewModel.Instance;
                return l_Main != null && l_Main.Model != null && l_Main.Model.ToolSystems != null ? l_Main.Model.ToolSystems : Enumerable.Empty<ToolSystemDisplay>();
            }
        }

        private ObservableDictionary<string, ObservableCollection<SupportPackage>> m_PossibleSupports;

        /// <summary>The support packages per machine type name (the TSPK catalogue, read once).</summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> PossibleSupports
        {
            get
            {
                if (m_PossibleSupports == null)
                {
                    m_PossibleSupports = TspkManagerService.GetTspkCatalog().MachineToolSupports;
                }
                return m_PossibleSupports;
            }
        }
    }

    public partial class ToolsMainView
    {
        private readonly ToolsViewSymbology m_Symbology = new ToolsViewSymbology();

        /// <summary>The settings of the view's document.</summary>
        private ToolsViewSettings SettingsManager
        {
            get { return new ToolsViewSettings(Document); }
        }

        /// <summary>The support packages the view offers.</summary>
        private ToolsViewSymbology Symbology
        {
            get { return m_Symbology; }
        }

        /// <summary>The options of the application rights.</summary>
        private sealed class ApplicationRights
        {
            private static readonly ApplicationRights s_Instance = new ApplicationRights();

            public static ApplicationRights Instance
            {
                get { return s_Instance; }
            }

            /// <summary>The option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
            public bool HasApplicationOption(EnumApplicationOption _Option)
            {
                return RightManager.GetApplicationOption(_Option);
            }
        }
    }

    internal static class ToolSupportPositionNamesCatalog
    {
        extension(ToolSupportPosition _Position)
        {
            /// <summary>The position's number (<see cref="ToolSupportPosition.PositionNumber"/>).</summary>
            public int Number => _Position.PositionNumber;
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>Finds the physical supports an article may be mounted on.</summary>
    internal static class PhysicalSupportManager
    {
        /// <summary>
        /// The physical supports of the files for the machine type, of the article's identifier part (any
        /// when the part is 0); none without the tool support option.
        /// </summary>
        public static IEnumerable<PhysicalSupport> GetPossiblePhysicalSupports(EnumMachineType _MachineType, ToolsViewMachineParameters _Parameters, IEnumerable<ArticlePhysicalSupportFile> _Files, int _Part, IEnumerable<ToolSystemDisplay> _Systems, bool _HasToolSupportOption)
        {
            if (!_HasToolSupportOption || _Files == null)
            {
                return Enumerable.Empty<PhysicalSupport>();
            }
            return _Files.Where(_F => _F != null && _F.PhysicalSupport != null && _F.PhysicalSupport.MachineType == _MachineType
                                     && (_Part == 0 || _F.PhysicalSupport.Identifier == _Part))
                         .Select(_F => _F.PhysicalSupport).ToList();
        }
    }

    internal static class ToolArticlePartNamesCatalog
    {
        extension(Obnotec.DNCLib.Part.Data.ToolArticle _Article)
        {
            /// <summary>The identifier part of the article's physical support (<see cref="Obnotec.DNCLib.Part.Data.ToolArticle.PhysicalArticleIdentifier"/>).</summary>
            public int Part => _Article.PhysicalArticleIdentifier;
        }
    }
}
