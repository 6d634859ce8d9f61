// The machine tool package of a program document: the support packages per machine
// type, the support settings, the part's tool catalogs and the tool types they register, under the
// names the document's event handling (ProgramDocumentBase.InitializeEvent/.FileEventHandlers) uses (Package, MachineTool).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.TIWX.Data;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Controls.SupportManagement;
using Obnotec.TISIS.Package.Model;

namespace Obnotec.TISIS.Document
{
    /// <summary>The machine tool package a program document works with.</summary>
    public class ProgramPackage : INotifyPropertyChanged
    {
        public const string MACHINETOOLSUPPORTS_PROPERTY = "MachineToolSupports";
        public const string TOOLSET_PROPERTY = "ToolSet";
        public const string SRCFILETYPE_PROPERTY = "SrcFileType";

        private readonly ProgramDocumentBase m_Document;
        private ObservableDictionary<string, ObservableCollection<SupportPackage>> m_MachineToolSupports;
        private SupportsSettingsFile m_MachineSettings;
        private List<ToolArticle> m_LastSavedTools;

        public ProgramPackage(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
            Settings = new ProgramPackageSettings(_Document);
            ToolTypes = new ProgramPackageToolTypes();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Raised when a property of the package changes (<see cref="PropertyChanged"/>).</summary>
        public event PropertyChangedEventHandler OnPropertyChange
        {
            add { PropertyChanged += value; }
            remove { PropertyChanged -= value; }
        }

        protected void OnPropertyChanged(string _PropertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>The support packages per machine type.</summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> MachineToolSupports
        {
            get { return m_MachineToolSupports; }
            set
            {
                m_MachineToolSupports = value;
                OnPropertyChanged(MACHINETOOLSUPPORTS_PROPERTY);
            }
        }

        /// <summary>The support packages per machine type (<see cref="MachineToolSupports"/>).</summary>
        public ObservableDictionary<string, ObservableCollection<SupportPackage>> ToolSupports
        {
            get { return MachineToolSupports; }
        }

        /// <summary>The support settings of the machines.</summary>
        public SupportsSettingsFile MachineSettings
        {
            get { return m_MachineSettings; }
            set
            {
                m_MachineSettings = value;
                OnPropertyChanged(TOOLSET_PROPERTY);
            }
        }

        /// <summary>The machine settings of the package (machine type of the document).</summary>
        public ProgramPackageSettings Settings { get; private set; }

        /// <summary>The tool types the support packages register.</summary>
        public ProgramPackageToolTypes ToolTypes { get; private set; }

        /// <summary>The tool catalogs of the document's part.</summary>
        public IEnumerable<ToolCatalog> ToolCatalogs
        {
            get
            {
                PartFile file = m_Document != null ? m_Document.File : null;
                return file != null && file.ToolCatalogs != null ? file.ToolCatalogs : Enumerable.Empty<ToolCatalog>();
            }
        }

        /// <summary>Keeps the tools as they stand, for <see cref="RecoverLastSave"/>.</summary>
        public void SaveState(IEnumerable<ToolArticle> _Tools)
        {
            m_LastSavedTools = _Tools != null ? _Tools.ToList() : null;
        }

        /// <summary>Removes the tools beyond the tool limit of the culture.</summary>
        public void RemoveExceedingTools(IList<ToolArticle> _Tools)
        {
            int max = Obnotec.eCulture.eCultureCore.GetInstance().MAX_TOOL_NUMBER;
            while (_Tools.Count > max)
                _Tools.RemoveAt(_Tools.Count - 1);
        }

        /// <summary>Puts back the tools kept by the last <see cref="SaveState"/> into the part's catalogs.</summary>
        public void RecoverLastSave()
        {
            if (m_LastSavedTools == null)
                return;
            foreach (ToolCatalog catalog in ToolCatalogs)
            {
                foreach (ToolArticle tool in m_LastSavedTools)
                {
                    if (catalog.ToolArticles != null && !catalog.ToolArticles.Contains(tool) && catalog.ToolArticles.Count < Obnotec.eCulture.eCultureCore.GetInstance().MAX_TOOL_NUMBER)
                        catalog.ToolArticles.Add(tool);
                }
            }
        }
    }

    /// <summary>The machine settings of a program package.</summary>
    public class ProgramPackageSettings
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramPackageSettings(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The machine type of the document.</summary>
        public EnumMachineType MachineType
        {
            get { return m_Document.MachineType; }
        }
    }

    /// <summary>The tool types of a package; updates are bracketed by BeginUpdate/EndUpdate.</summary>
    public class ProgramPackageToolTypes
    {
        private int m_UpdateCount;

        /// <summary>Raised by the last EndUpdate of a bracket.</summary>
        public event EventHandler Updated;

        public bool IsUpdating
        {
            get { return m_UpdateCount > 0; }
        }

        public void BeginUpdate()
        {
            m_UpdateCount++;
        }

        public void EndUpdate()
        {
            if (m_UpdateCount > 0)
                m_UpdateCount--;
            if (m_UpdateCount == 0)
                Updated?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The manual tool types registered at run time, by id.</summary>
    public class DynamicToolTypeManager
    {
        private static readonly DynamicToolTypeManager s_Instance = new DynamicToolTypeManager();
        private readonly Dictionary<int, string> m_TempTypes = new Dictionary<int, string>();

        public static DynamicToolTypeManager Instance
        {
            get { return s_Instance; }
        }

        public bool IsExist(int _Id)
        {
            lock (m_TempTypes)
                return m_TempTypes.ContainsKey(_Id);
        }

        public void AddTempType(int _Id, string _Name)
        {
            lock (m_TempTypes)
                m_TempTypes[_Id] = _Name;
        }

        public string GetTypeName(int _Id)
        {
            lock (m_TempTypes)
                return m_TempTypes.TryGetValue(_Id, out string name) ? name : null;
        }
    }

    /// <summary>Watches the tool limit of the packages attached to it.</summary>
    public static class ToolLimitManager
    {
        private static readonly HashSet<ProgramPackage> s_Attached = new HashSet<ProgramPackage>();

        public static void Attach(ProgramPackage _Package)
        {
            lock (s_Attached)
                s_Attached.Add(_Package);
        }

        public static void Detach(ProgramPackage _Package)
        {
            lock (s_Attached)
                s_Attached.Remove(_Package);
        }

        public static bool IsAttached(ProgramPackage _Package)
        {
            lock (s_Attached)
                return s_Attached.Contains(_Package);
        }
    }

    /// <summary>Lookups over the support packages of the machines.</summary>
    public static class PackageHelper
    {
        /// <summary>The support packages stored for a machine type.</summary>
        public static ObservableCollection<SupportPackage> GetMachineSupports(EnumMachineType _MachineType, IEnumerable<ToolArticle> _ManualTools, ObservableDictionary<string, ObservableCollection<SupportPackage>> _Supports)
        {
            ObservableCollection<SupportPackage> supports;
            if (_Supports != null && _Supports.TryGetValue(_MachineType.ToString(), out supports) && supports != null)
                return supports;
            return new ObservableCollection<SupportPackage>();
        }

        /// <summary>The support packages keyed by the manual tool type id of their first support.</summary>
        public static Dictionary<int, SupportPackage> getToolPackageDictionary(IEnumerable<SupportPackage> _Packages)
        {
            var result = new Dictionary<int, SupportPackage>();
            foreach (SupportPackage package in _Packages)
            {
                ToolSupport support = package.Support.FirstOrDefault();
                if (support != null && !result.ContainsKey(support.ManualToolType_id))
                    result.Add(support.ManualToolType_id, package);
            }
            return result;
        }
    }

    public static class SupportPackageExtensions
    {
        private static readonly ConditionalWeakTable<ToolArticle, List<ToolInfo>> s_ManualToolInfos = new ConditionalWeakTable<ToolArticle, List<ToolInfo>>();

        extension(SupportPackage _Package)
        {
            /// <summary>The supports of the package (<see cref="SupportPackage.ToolSupports"/>).</summary>
            public IEnumerable<ToolSupport> Support => _Package.ToolSupports ?? Enumerable.Empty<ToolSupport>();

            /// <summary>The tool type name the package registers (its package name).</summary>
            public string ToolTypeName => _Package.InfoPackage != null ? _Package.InfoPackage.Name : null;
        }

        extension(ToolSupport _Support)
        {
            /// <summary>The manual tool type id of the support (<see cref="ToolSupport.Id"/>).</summary>
            public int ManualToolType_id => _Support.Id;
        }

        extension(ToolArticle _Tool)
        {
            /// <summary>The manual tool infos added to the article.</summary>
            public IList<ToolInfo> ManualToolInfos => s_ManualToolInfos.GetValue(_Tool, _ => new List<ToolInfo>());

            /// <summary>Adds a manual tool info once to the article.</summary>
            public void AddNewManualToolInfo(ToolInfo _Info)
            {
                if (_Info == null)
                    return;
                IList<ToolInfo> infos = s_ManualToolInfos.GetValue(_Tool, _ => new List<ToolInfo>());
                if (!infos.Contains(_Info))
                    infos.Add(_Info);
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private ProgramPackage m_Package;

        /// <summary>The machine tool package of the document; its supports are the main view model's.</summary>
        public ProgramPackage Package
        {
            get
            {
                if (m_Package == null)
                {
                    m_Package = new ProgramPackage(this);
                    if (this.MainViewModel != null)
                        m_Package.MachineToolSupports = this.MainViewModel.MachineToolSupports;
                }
                return m_Package;
            }
            set { m_Package = value; }
        }

        /// <summary>The machine tool package of the document (<see cref="Package"/>).</summary>
        public ProgramPackage MachineTool
        {
            get { return Package; }
        }

        /// <summary>The support packages of the machine type, by manual tool type id.</summary>
        public Dictionary<int, SupportPackage> ToolDictionnary { get; set; }

        /// <summary>The manual tools of the document.</summary>
        public ObservableCollection<ToolArticle> ManualTools { get; } = new ObservableCollection<ToolArticle>();

        /// <summary>Refreshes the caption (the displayed file name) of the document.</summary>
        protected void SetCaptionName()
        {
            OnPropertyChanged("ShortFileName");
        }
    }
}

namespace Obnotec.TISIS.Controls.SupportManagement
{
    public partial class SupportSettings
    {
        /// <summary>The manual tool info the support gives to the tools.</summary>
        public ToolInfo ToolInfo { get; set; }
    }
}

namespace Obnotec.eCulture
{
    /// <summary>The culture settings of the installation.</summary>
    public class eCultureCore
    {
        private static readonly eCultureCore s_Instance = new eCultureCore();

        public static eCultureCore GetInstance()
        {
            return s_Instance;
        }

        /// <summary>The tool limit of the culture (a packed constant: not available).</summary>
        public int MAX_TOOL_NUMBER
        {
            get { throw new NotSupportedException("The culture's tool limit is not available."); }
        }
    }
}
