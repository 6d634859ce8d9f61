using System.IO;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportsSettingsFile
    {
        private static SupportsSettingsFile s_Instance;

        /// <summary>
        /// The supports settings of the application: read once from the configured supports settings
        /// file (<see cref="EnumConfigurationPath.SupportsSettingsFile"/>); empty when the file is missing
        /// or cannot be read.
        /// </summary>
        public static SupportsSettingsFile Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    string l_Path = PathManager.Instance.GetPath(EnumConfigurationPath.SupportsSettingsFile);
                    SupportsSettingsFile l_File = !string.IsNullOrEmpty(l_Path) && File.Exists(l_Path) ? SettingsManager.LoadSupportsSettingsFile(l_Path) : null;
                    s_Instance = l_File ?? new SupportsSettingsFile();
                }
                return s_Instance;
            }
        }
    }

    public partial class SupportSettings
    {
        /// <summary>The article (tool id) the support is set for (<see cref="ToolId"/>).</summary>
        public int Reference
        {
            get { return ToolId; }
        }

        /// <summary>The support's number (<see cref="SupportNumber"/>).</summary>
        public int Support
        {
            get { return SupportNumber; }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The settings of a document as the add-article window reads them: the supports settings and the configuration.</summary>
    public class DocumentToolSetting
    {
        public DocumentToolSetting(object _Configuration)
        {
            Configuration = _Configuration;
        }

        /// <summary>The supports settings of the application (<see cref="SupportsSettingsFile.Instance"/>).</summary>
        public SupportsSettingsFile SupportManagement
        {
            get { return SupportsSettingsFile.Instance; }
        }

        /// <summary>The user's settings the machine positions are read with.</summary>
        public object Configuration { get; private set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        public DocumentToolSetting Setting
        {
            get
            {
                MainViewModel l_Main = MainViewModel ?? MainViewModel.Instance;
                return new DocumentToolSetting(l_Main != null ? l_Main.Settings : null);
            }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ToolArticleSupportNames
    {
        private static readonly ConditionalWeakTable<ToolArticle, StrongBox<int>> s_Supports = new ConditionalWeakTable<ToolArticle, StrongBox<int>>();

        extension(ToolArticle _Article)
        {
            /// <summary>The number of the support the article is mounted on (set from the supports settings).</summary>
            public int Support
            {
                get => s_Supports.GetOrCreateValue(_Article).Value;
                set => s_Supports.GetOrCreateValue(_Article).Value = value;
            }
        }
    }
}
