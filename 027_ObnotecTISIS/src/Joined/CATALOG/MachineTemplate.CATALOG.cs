// The machine template the tools view builds its article rules from and reads its physical supports
// through (ToolsMainView.Properties): the machine type of the program shown, its article rules
// (ArticleRulesBase.Create), the physical support option, and the physical support files (.tspkm)
// of the configured physical supports folder (TspkmManager).
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Right;
using TISIS.TspkManager;

namespace Obnotec.TISIS
{
    /// <summary>The state of an option of the machine template.</summary>
    public enum EnumOptionStatus
    {
        Off = 0,
        On = 1,
    }

    /// <summary>The machine template of a program document.</summary>
    public sealed class MachineTemplate
    {
        private readonly ProgramDocumentBase m_Document;

        public MachineTemplate(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The machine type of the document (UNKNOWN without a document).</summary>
        public EnumMachineType MachineType
        {
            get { return m_Document != null ? m_Document.MachineType : EnumMachineType.UNKNOWN; }
        }

        /// <summary>The article rules of the machine type (<see cref="ArticleRulesBase.Create"/>).</summary>
        public ArticleRulesBase CreateArticleRule()
        {
            return ArticleRulesBase.Create(MachineType);
        }

        /// <summary>The physical supports option (the application option EnablePhysicalSupports).</summary>
        public EnumOptionStatus EnablePhysicalSupports
        {
            get { return ClientMachineOption.Instance.ProxyGetOptionStatus(EnumApplicationOption.EnablePhysicalSupports) ? EnumOptionStatus.On : EnumOptionStatus.Off; }
        }

        /// <summary>The physical support files of the configured physical supports folder.</summary>
        public IEnumerable<ArticlePhysicalSupportFile> PhysicalSupports
        {
            get { return PhysicalSupportHelper.ReadPhysicalSupportFiles(); }
        }
    }

    /// <summary>Finds the physical support files of an article.</summary>
    public static class PhysicalSupportHelper
    {
        /// <summary>The physical support files (.tspkm) of the configured physical supports folder.</summary>
        public static IEnumerable<ArticlePhysicalSupportFile> ReadPhysicalSupportFiles()
        {
            string l_Folder = PathManager.Instance.GetPath(EnumConfigurationPath.PhysicalSupport);
            return string.IsNullOrEmpty(l_Folder) ? Enumerable.Empty<ArticlePhysicalSupportFile>() : TspkmManager.GetPhysicalSupportsFile(l_Folder);
        }

        /// <summary>
        /// The files among the given ones holding a physical support of the article (tool id) for the
        /// template's machine type; none when the physical supports option is off.
        /// </summary>
        public static IEnumerable<ArticlePhysicalSupportFile> GetPhysicalSupportFiles(IEnumerable<ArticlePhysicalSupportFile> _Files, MachineTemplate _Template, int _ArticleId, string _SupportName, bool _Enabled)
        {
            if (!_Enabled || _Files == null)
            {
                return Enumerable.Empty<ArticlePhysicalSupportFile>();
            }
            return _Files.Where(_F => _F != null && _F.PhysicalSupport != null
                                     && _F.PhysicalSupport.ArticleNumber == _ArticleId
                                     && (_Template == null || _F.PhysicalSupport.MachineType == _Template.MachineType)).ToList();
        }

        /// <summary>True when a physical support file of the folder holds the article; false when the option is off.</summary>
        public static bool ContainsArticle(ToolArticle _Article, string _SupportName, bool _Enabled)
        {
            if (!_Enabled || _Article == null)
            {
                return false;
            }
            return ReadPhysicalSupportFiles().Any(_F => _F != null && _F.PhysicalSupport != null && _F.PhysicalSupport.ArticleNumber == _Article.Number);
        }
    }

    /// <summary>A physical support the tools view loads (its article id and name).</summary>
    public sealed class PhysicalSupportSelection
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }

    public partial class MainViewModel
    {
        /// <summary>The machine template of the program shown (<see cref="Model"/>).</summary>
        public MachineTemplate MachineTemplate
        {
            get { return new MachineTemplate(Model); }
        }

        /// <summary>The program of the program document shown (its first program); null when none is shown.</summary>
        public Program Program
        {
            get { return Model != null && Model.PartFile != null && Model.PartFile.Programs != null ? Model.PartFile.Programs.FirstOrDefault() : null; }
        }
    }

    internal static class MachineTemplateRulesCatalog
    {
        private sealed class RulesTemplateState
        {
            public MachineTemplate MachineTemplate;
            public PartFile ToolLibrary;
            public Program Program;
        }

        private static readonly ConditionalWeakTable<ArticleRulesBase, RulesTemplateState> s_States = new ConditionalWeakTable<ArticleRulesBase, RulesTemplateState>();

        extension(ArticleRulesBase _Rules)
        {
            /// <summary>Sets the machine template the rules were built from (and its machine type).</summary>
            public void SetMachineTemplate(MachineTemplate _Template)
            {
                s_States.GetOrCreateValue(_Rules).MachineTemplate = _Template;
                if (_Template != null)
                {
                    _Rules.SetMachineType(_Template.MachineType);
                }
            }

            /// <summary>Sets the tool library the rules check the articles against.</summary>
            public void SetToolLibrary(PartFile _Library)
            {
                s_States.GetOrCreateValue(_Rules).ToolLibrary = _Library;
            }

            /// <summary>Sets the part the rules work on (<see cref="ArticleRulesBase.Part"/>).</summary>
            public void SetPart(PartFile _Part)
            {
                _Rules.Part = _Part;
            }

            /// <summary>Sets the program the rules work for.</summary>
            public void SetProgram(Program _Program)
            {
                s_States.GetOrCreateValue(_Rules).Program = _Program;
            }

            /// <summary>Applies the rules to the article: computes its possible positions (<see cref="ArticleRulesBase.SetPossiblePosition"/>).</summary>
            public void Apply()
            {
                _Rules.SetPossiblePosition();
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The machine template of the document.</summary>
        public MachineTemplate MachineTemplate
        {
            get { return new MachineTemplate(this); }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        private PhysicalSupportSelection m_SelectedPhysicalSupport;

        /// <summary>The physical support whose files the view loads (<see cref="LoadPhysicalSupports"/>).</summary>
        public PhysicalSupportSelection SelectedPhysicalSupport
        {
            get { return m_SelectedPhysicalSupport; }
            set { m_SelectedPhysicalSupport = value; OnPropertyChanged(nameof(SelectedPhysicalSupport)); }
        }
    }
}
