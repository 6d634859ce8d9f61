// The tools view reads the article sort order of the project through its view model's configuration
// (ViewModel.Manager.ConfigurationManager.ProjectConfiguration.ModeDisplayToolsItemSourceSorted): the
// tools settings' article display mode (MainViewModel.GetSelectedModeDisplayToolArticle). One object
// stands for the manager, the configuration manager and the project configuration on that path.
using Obnotec.TISIS.Settings.Configuration;
using TISIS.TspkManager;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The project configuration the tools view sorts its articles by.</summary>
    public sealed class ToolsProjectConfiguration
    {
        public ToolsProjectConfiguration Manager => this;

        public ToolsProjectConfiguration ConfigurationManager => this;

        public ToolsProjectConfiguration ProjectConfiguration => this;

        /// <summary>The order the articles are sorted in (the tools settings' article display mode).</summary>
        public EnumModeDisplayToolArticle ModeDisplayToolsItemSourceSorted
        {
            get
            {
                MainViewModel l_Main = MainViewModel.Instance;
                return l_Main != null ? l_Main.GetSelectedModeDisplayToolArticle() : EnumModeDisplayToolArticle.AscendingOrder;
            }
        }
    }

    public partial class ToolsMainView
    {
        private readonly ToolsProjectConfiguration m_ViewModel = new ToolsProjectConfiguration();

        /// <summary>The view's configuration (<see cref="ToolsProjectConfiguration"/>).</summary>
        private ToolsProjectConfiguration ViewModel => m_ViewModel;
    }

    internal static class PhysicalSupportKindNamesCatalog
    {
        extension(PhysicalSupport _Support)
        {
            /// <summary>The support kind the physical support is a copy of: its support article number.</summary>
            public int SupportType => _Support.ArticleNumber;
        }
    }
}
