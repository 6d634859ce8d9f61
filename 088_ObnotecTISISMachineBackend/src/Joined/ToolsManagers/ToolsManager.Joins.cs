using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using PartData = Obnotec.DNCLib.Part.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.ToolsManagement
{
    /// <summary>
    /// Members ToolsManager calls that its files do not hold, and the names under which its files
    /// reach its own members (ToolManager, ToolsData, Tools, DataLayer) and the hidden readers
    /// (ServiceLocator).
    /// </summary>
    public static partial class ToolsManager
    {
        /// <summary>The six directions (X, Y, Z, E, R, T) by their index: the hidden strings 459 to 474.</summary>
        private static string[] resourceStrings => new[]
        {
            Holders.ResourceStringReader.ReadString(459),
            Holders.ResourceStringReader.ReadString(462),
            Holders.ResourceStringReader.ReadString(465),
            Holders.ResourceStringReader.ReadString(468),
            Holders.ResourceStringReader.ReadString(471),
            Holders.ResourceStringReader.ReadString(474),
        };

        private static ToolStore Tools { get; } = new ToolStore();

        /// <summary>The correctors of a mounted tool's geometry, from its catalog geometry, with several correctors allowed.</summary>
        private static void UpdateToolCorrectors(Machine _Machine, Tool _Tool, Geometry _Geometry, PartData.ToolArticle _Article, PartData.Tool _CatalogTool, PartData.Geometry _CatalogGeometry, Dictionary<Axis, List<CorrectorNumberInformation>> _CorrectorNumbers)
            => UpdateToolCorrectors(_Machine, _Tool, _Geometry, _Article, _CatalogTool, _CatalogGeometry, _CorrectorNumbers, true);

        /// <summary>The machine data base is there once the machine has its CNC data.</summary>
        private static bool IsDataBaseAvailable(Machine _Machine) => _Machine != null && _Machine.CncInfos != null;

        /// <summary>The tool list is published: it has been updated.</summary>
        private static void PublishTools() => ToolListHasBeenUpdated = true;

        /// <summary>Reports the end of a command on the tool list.</summary>
        internal static void CommandPortEndedSuccessfully(bool _Success) => ToolListHasBeenUpdated = _Success;

        /// <summary>The wear offsets of a geometry are checked in the CNC tables (the configurations).</summary>
        private static void CheckToolWearOffsets(Geometry _Geometry, string _Direction, bool _Animate) => UpdateConfigurations(_Geometry, _Direction, _Animate);

        /// <summary>A geometry is prepared by resetting its correctors' wear in the CNC tables.</summary>
        private static void PrepareGeometry(Geometry _Geometry) => UpdateConfigurations(_Geometry);

        /// <summary>The tool's wear and length are written in the correctors of the geometry.</summary>
        private static void ApplyOffsetsToTool(Tool _Tool, Geometry _Geometry) => UpdateGeometry(_Tool, _Geometry);

        /// <summary>The machine's tools are refreshed from the geometry: it is written in the CNC tables.</summary>
        private static void RefreshMachineTools(Geometry _Geometry) => WriteInSharedMemory(_Geometry, currentMachine);

        /// <summary>A correction step applied to a direction of a geometry marks it modified.</summary>
        private static void NotifyCorrectionApplied(Geometry _Geometry, string _Direction, bool _Modified) => _Geometry.SetModified(_Direction, _Modified);

        /// <summary>The machine memory is committed: the tool geometry file is written.</summary>
        private static void CompileMachineMemory() => SaveToolGeometryFile();

        /// <summary>Writes the configuration file and the tool geometry file.</summary>
        private static void WriteXMLFiles()
        {
            SaveConfigurationFile();
            SaveToolGeometryFile();
        }

        /// <summary>The warnings of a geometry start cleared; the enabled ones are set after.</summary>
        private static void UpdateWarning(Tool _Tool, Geometry _Geometry) => _Geometry.ClearWarnings();

        /// <summary>
        /// Writes the geometry's nominal values in the CNC offset tables of each of its offsets
        /// (offset numbers are one-based), for the tables the CNC uses.
        /// </summary>
        private static void WriteInSharedMemory(Geometry _Geometry, Machine _Machine)
        {
            if (_Machine == null || _Machine.CncInfos == null) return;
            CncInfos cnc = _Machine.CncInfos;
            foreach (Offset offset in _Geometry.OffsetList)
            {
                PathInfos path = cnc.CncPathInfos[offset.PathNumber - 1];
                int index = offset.OffsetNumber - 1;
                if (cnc.IsToolOffsetXUsed) path.CncPathToolOffsetX[index].GeometryValue.Value = _Geometry.Geometries.X;
                if (cnc.IsToolOffsetYUsed) path.CncPathToolOffsetY[index].GeometryValue.Value = _Geometry.Geometries.Y;
                if (cnc.IsToolOffsetZUsed) path.CncPathToolOffsetZ[index].GeometryValue.Value = _Geometry.Geometries.Z;
                if (cnc.IsToolOffsetEUsed) path.CncPathToolOffsetE[index].GeometryValue.Value = _Geometry.Geometries.E;
                if (cnc.IsToolOffsetRUsed) path.CncPathToolOffsetR[index].GeometryValue.Value = _Geometry.Geometries.R;
                if (cnc.IsToolOffsetTUsed) path.CncPathToolOffsetT[index].GeometryValue.Value = _Geometry.Geometries.T;
            }
        }

        /// <summary>The tool list under the name of the tool manager.</summary>
        private static class ToolManager
        {
            public static ObservableCollection<Tool> ToolList => ToolsManager.ToolList;
        }

        /// <summary>The tools of the tool list, as a table.</summary>
        private static class ToolsData
        {
            public static ToolTable Tools { get; } = new ToolTable();
        }

        private sealed class ToolTable
        {
            public IEnumerable<Tool> Values => ToolList ?? Enumerable.Empty<Tool>();
        }

        /// <summary>The tool store: the tools loaded from a file, and the backups of the files.</summary>
        private sealed class ToolStore
        {
            public void LoadTools(ObservableCollection<Tool> _Tools) => ToolList = _Tools;

            public TorFilesBackuperNamespace TorFilesBackuper { get; } = new TorFilesBackuperNamespace();
        }

        private sealed class TorFilesBackuperNamespace
        {
            public TorFilesBackup TorFilesBackuper { get; } = new TorFilesBackup();
        }

        /// <summary>Backups of the machine's XML files.</summary>
        private sealed class TorFilesBackup
        {
            /// <summary>
            /// The backup of a file: it is written in place, so there is one when the file is there.
            /// </summary>
            public FileInfo CheckBackUp(string _FilePath) => File.Exists(_FilePath) ? new FileInfo(_FilePath) : null;
        }

        /// <summary>The hidden readers under the name the files reach them by.</summary>
        private static class ServiceLocator
        {
            public static class ResourceStringReader
            {
                public static string ReadString(int _Offset) => Holders.ResourceStringReader.ReadString(_Offset);
            }

            public static class ResourceBlobReader
            {
                public static int ReadInt32(int _Offset) => Holders.ResourceBlobReader.ReadInt32(_Offset);
            }
        }

        /// <summary>The positions of the tool manager and its configuration.</summary>
        private sealed class DataLayer
        {
            public static DataLayer Instance { get; } = new DataLayer();

            public static IList<Position> ToolPositions => Positions;

            public bool ResetWearOnGeometryChange => Configuration != null && Configuration.ResetWearIfGeometryChange;
        }

        /// <summary>
        /// The parameter group of the CNC's tool correctors: a tool entry of a path (group) and a
        /// corrector number, with its wear (radius: X table, length: Z table) and its five
        /// configurations (the X, Y, Z, E and R tables).
        /// </summary>
        private static class c70b7af90d639275503da3c731cf48d0b
        {
            public static ParameterGroup ParameterGroupString => new ParameterGroup(currentMachine.CncInfos);
        }

        private sealed class ParameterGroup
        {
            private readonly CncInfos m_Cnc;

            public ParameterGroup(CncInfos _Cnc)
            {
                m_Cnc = _Cnc;
            }

            public bool HasConfiguration1 => m_Cnc.IsToolOffsetXUsed;
            public bool HasConfiguration2 => m_Cnc.IsToolOffsetYUsed;
            public bool HasConfiguration3 => m_Cnc.IsToolOffsetZUsed;
            public bool HasConfiguration4 => m_Cnc.IsToolOffsetEUsed;
            public bool HasConfiguration5 => m_Cnc.IsToolOffsetRUsed;

            public ParameterTools Tools => new ParameterTools(m_Cnc);
        }

        private sealed class ParameterTools
        {
            private readonly CncInfos m_Cnc;

            public ParameterTools(CncInfos _Cnc)
            {
                m_Cnc = _Cnc;
            }

            public ParameterTool this[int _Group, int _Number] => new ParameterTool(m_Cnc.CncPathInfos[_Group], _Number);

            public ParameterTools Tool => this;
        }

        private sealed class ParameterTool
        {
            private readonly PathInfos m_Path;
            private readonly int m_Index;

            public ParameterTool(PathInfos _Path, int _Index)
            {
                m_Path = _Path;
                m_Index = _Index;
            }

            public ParameterCorrector Corrector => new ParameterCorrector(m_Path.CncPathToolOffsetX[m_Index], m_Path.CncPathToolOffsetZ[m_Index]);
            public ParameterConfiguration Configuration1 => new ParameterConfiguration(m_Path.CncPathToolOffsetX[m_Index]);
            public ParameterConfiguration Configuration2 => new ParameterConfiguration(m_Path.CncPathToolOffsetY[m_Index]);
            public ParameterConfiguration Configuration3 => new ParameterConfiguration(m_Path.CncPathToolOffsetZ[m_Index]);
            public ParameterConfiguration Configuration4 => new ParameterConfiguration(m_Path.CncPathToolOffsetE[m_Index]);
            public ParameterConfiguration Configuration5 => new ParameterConfiguration(m_Path.CncPathToolOffsetR[m_Index]);
        }

        private sealed class ParameterCorrector
        {
            public ParameterCorrector(OffsetInfos _Radius, OffsetInfos _Length)
            {
                Wear = new ParameterWear(_Radius, _Length);
            }

            public ParameterWear Wear { get; }
        }

        private sealed class ParameterWear
        {
            public ParameterWear(OffsetInfos _Radius, OffsetInfos _Length)
            {
                Radius = _Radius.WearValue;
                Length = _Length.WearValue;
            }

            public global::TISIS.MachineBackend.Access.Data.SingleValueData<double> Radius { get; }
            public global::TISIS.MachineBackend.Access.Data.SingleValueData<double> Length { get; }
        }

        private sealed class ParameterConfiguration
        {
            public ParameterConfiguration(OffsetInfos _Offset)
            {
                Settings = new ParameterSettings(_Offset);
            }

            public ParameterSettings Settings { get; }
        }

        private sealed class ParameterSettings
        {
            public ParameterSettings(OffsetInfos _Offset)
            {
                Offset = _Offset.WearValue;
            }

            public global::TISIS.MachineBackend.Access.Data.SingleValueData<double> Offset { get; }
        }

        /// <summary>The configuration files, by the path kind that names them.</summary>
        private sealed class Configurator
        {
            public static Configurator Instance { get; } = new Configurator();

            public string ReadString(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
        }
    }

    /// <summary>The six directions of the tool offsets, by the plotter line that shows them.</summary>
    internal static class EnumVisualElements
    {
        public const string LinePlotterApproximationLeft = nameof(LinePlotterApproximationLeft);
        public const string LinePlotterApproximationRight = nameof(LinePlotterApproximationRight);
        public const string LinePlotterFiling = nameof(LinePlotterFiling);
        public const string LinePlotterClipping = nameof(LinePlotterClipping);
        public const string LinePlotterMilling = nameof(LinePlotterMilling);
        public const string LinePlotterScrewing = nameof(LinePlotterScrewing);
    }

    /// <summary>Sections of the machine's positions.</summary>
    internal enum Uno
    {
        Girostampo,
        Contromandrino,
        Utensili,
        Macrostazioni,
    }

    /// <summary>The section a position's text names.</summary>
    internal sealed class PositionInfo
    {
        public Uno? Section { get; private set; }

        /// <summary>The section is the first section whose name the text holds (case ignored); none when it holds none.</summary>
        public static PositionInfo FromString(string _Text)
        {
            var info = new PositionInfo();
            if (_Text == null) return info;
            foreach (Uno section in Enum.GetValues(typeof(Uno)))
            {
                if (_Text.IndexOf(section.ToString(), StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    info.Section = section;
                    break;
                }
            }
            return info;
        }
    }

    /// <summary>Catalogs of a kind of their own.</summary>
    internal static class CatalogType
    {
        /// <summary>The probe catalog.</summary>
        public const string SONDATIO = nameof(SONDATIO);
    }

    internal static class ISOProgram
    {
        // Nothing in the source says what the substitute G variables are built from; like the
        // hidden constants, it refuses.
        public static void PopulateSubstituteGVariablesManager()
        {
            throw new NotSupportedException("ISOProgram.PopulateSubstituteGVariablesManager: not in the source.");
        }
    }

    /// <summary>Folders of the configuration.</summary>
    internal sealed class PathConfig
    {
        public string GetPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
    }

    /// <summary>An XML file of a folder, read into an object.</summary>
    internal sealed class PersistenceFile
    {
        private readonly string m_FilePath;

        public PersistenceFile(string _Directory, string _FileName)
        {
            m_FilePath = Path.Combine(_Directory, _FileName);
        }

        public T Load<T>()
        {
            using (var reader = new StreamReader(m_FilePath))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }

    internal sealed class ToolsServiceHelper
    {
        /// <summary>The positions file of a machine type: the type's name, ".xml".</summary>
        public string GetFileName(Obnotec.DNCLib.EnumMachineType _MachineType) => string.Concat(_MachineType.ToString(), ".xml");
    }

    internal static class ConfigurationPathNames
    {
        extension(EnumConfigurationPath)
        {
            /// <summary>The tool geometry file, its default (backup) copy and the configuration file.</summary>
            public static EnumConfigurationPath PathToolsFile => EnumConfigurationPath.OffsetsValues;
            public static EnumConfigurationPath PathToolsDefaultFile => EnumConfigurationPath.OffsetsValuesBackup;
            public static EnumConfigurationPath PathConfigurationFile => EnumConfigurationPath.ToolManagementConfiguration;
            public static EnumConfigurationPath XML_MACHINE_CONFIG => EnumConfigurationPath.ToolManagementConfiguration;
            public static EnumConfigurationPath XML_MACHINE_TOOL_GEOMETRY => EnumConfigurationPath.OffsetsValues;

            /// <summary>The folder of the machine files.</summary>
            public static EnumConfigurationPath WorkingDirectory => EnumConfigurationPath.MachineInformation;
        }

        extension(Configuration _Configuration)
        {
            /// <summary>The folder of the configuration file.</summary>
            public string CurrentPath => Path.GetDirectoryName(PathManager.InstanceOf[EnumConfigurationPath.ToolManagementConfiguration]);
        }
    }

    /// <summary>A geometry applied to a tool on the UI thread.</summary>
    internal sealed class ToolGeometryAssignment
    {
        public Tool TargetTool;
        public Geometry TargetGeometry;

        /// <summary>The geometry joins the tool's geometries unless it is there.</summary>
        public void AssignGeometry()
        {
            if (!TargetTool.GeometryList.Contains(TargetGeometry))
                TargetTool.GeometryList.Add(TargetGeometry);
        }
    }

    /// <summary>The catalog article a tool is built from, and the tool it gives.</summary>
    internal sealed class ArticleContext
    {
        public PartData.ToolArticle Article;
        public Tool BoundTool;

        public bool MatchesArticle(Position _Position) => _Position.Number == Article.Position;

        public bool MatchesArticleAt(Position _Position) => _Position.Number == Article.Position;
    }

    /// <summary>The geometry built for a catalog geometry, and where it goes in the tool's geometries.</summary>
    internal sealed class CorrectorGeometryContext
    {
        public ArticleContext ArticleContext;
        public Geometry BoundGeometry;
        public Func<CorrectorNumberInformation, bool> CorrectorFilter;
        public int CorrectorIndex;

        public bool MatchesCorrector(CorrectorNumberInformation _Information) =>
            _Information.ToolNumber == ArticleContext.BoundTool.ToolNumber && _Information.Geometry == BoundGeometry.GeometryNumber;

        /// <summary>Puts the geometry in the tool's geometries at its index.</summary>
        public void ApplyCorrectorOffset() => ArticleContext.BoundTool.GeometryList.Insert(CorrectorIndex, BoundGeometry);
    }

    /// <summary>A new tool and the place it takes in the tool list.</summary>
    internal sealed class CorrectorWriteContext
    {
        public CorrectorGeometryContext GeometryContext;
        public int CorrectorNumber;

        public void WriteCorrector() => ToolsManager.ToolList.Insert(CorrectorNumber, GeometryContext.ArticleContext.BoundTool);
    }

    /// <summary>A corrector of an axis.</summary>
    internal sealed class AxisCorrector
    {
        public CorrectorNumberInformation Corrector;
        public Axis TargetAxis;

        public bool MatchesAxisInfo(AxisInfos _Axis) => _Axis.Name == TargetAxis.Name;

        public bool MatchesAxisOffset(Offset _Offset) => _Offset.PathNumber == TargetAxis.PathNumber && _Offset.OffsetNumber == Corrector.CorrectorNumber;
    }

    /// <summary>A corrector of an axis (second form).</summary>
    internal sealed class AxisCorrectorFilter
    {
        public CorrectorNumberInformation CorrectorInfo;
        public Axis AxisTarget;

        public bool MatchesAxisInfoByAxis(AxisInfos _Axis) => _Axis.Name == AxisTarget.Name;

        public bool MatchesAxisOffsetValue(Offset _Offset) => _Offset.PathNumber == AxisTarget.PathNumber && _Offset.OffsetNumber == CorrectorInfo.CorrectorNumber;
    }

    /// <summary>The catalog tool, geometry and article a tool's correctors are updated from.</summary>
    internal sealed class ToolCorrectionContext
    {
        public PartData.Tool SelectedTool;
        public PartData.Geometry SelectedGeometry;
        public PartData.ToolArticle ArticleRef;

        public bool MatchesToolCorrector(CorrectorNumberInformation _Information) =>
            _Information.ToolNumber == SelectedTool.ToolNumber && _Information.Geometry == SelectedGeometry.GeometryNumber;

        public bool MatchesToolGeometry(CorrectorNumberInformation _Information) =>
            _Information.ToolNumber == SelectedTool.ToolNumber && _Information.Geometry == SelectedGeometry.GeometryNumber;

        public bool MatchesToolArticle(Position _Position) => _Position.Number == ArticleRef.Position;

        public bool MatchesToolPosition(Position _Position) => _Position.Number == ArticleRef.Position;
    }
}

namespace Obnotec.TISIS.Common.PathConfiguration
{
    /// <summary>Full paths of the configuration files.</summary>
    internal static class Utils
    {
        public static string GetPath(EnumConfigurationPath _Path) => PathManager.InstanceOf[_Path];
    }
}
