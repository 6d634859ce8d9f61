using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.MachineBackend.ToolsManagement;
using TISIS.MachineBackend.Access.Data;
using Position = Obnotec.TISIS.Database.Position;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Members of the machine model that the CNC tool manager (ToolsManager) reads under these
    /// names. Its corrector tables (Correctors, MachineConfiguration, Parameters) are the CNC's
    /// offset tables of each path (X, Y, Z, E, R, T; A, B, C and alpha, beta are E, R, T as for the
    /// ISO tool manager), its tool table is the path's tool geometry table, and the tool table of
    /// the machine configuration lists, per corrector number, that number's correctors by path. The tool life's first and
    /// second tool and its six warning switches are plain data of the machine.
    /// </summary>
    public partial class Machine
    {
        private ToolLifeToolManager m_ToolLifeToolManager;

        /// <summary>Corrector tables of the CNC, by path.</summary>
        public CncInfos Correctors => CncInfos;

        /// <summary>Corrector tables of the CNC, by path (tool table).</summary>
        public CncInfos MachineConfiguration => CncInfos;

        /// <summary>First and second tool followed by the tool life, and its warning switches.</summary>
        public ToolLifeToolManager T_MachineToolManager => m_ToolLifeToolManager ??= new ToolLifeToolManager();

        /// <summary>The tool positions of the machine.</summary>
        public ToolPackages TOOLPackages { get; } = new ToolPackages();

        public partial class MachineSettingsInfo
        {
            /// <summary>The CNC has tool offsets of the axis.</summary>
            public bool NumberOfXAxisSpecified => m_Machine.CncInfos.IsToolOffsetXUsed;
            public bool NumberOfYAxisSpecified => m_Machine.CncInfos.IsToolOffsetYUsed;
            public bool NumberOfZAxisSpecified => m_Machine.CncInfos.IsToolOffsetZUsed;
            public bool NumberOfBAxisSpecified => m_Machine.CncInfos.IsToolOffsetRUsed;
            public bool NumberOfCAxisSpecified => m_Machine.CncInfos.IsToolOffsetTUsed;

            /// <summary>Options of the machine that call for an offset check of their own.</summary>
            public bool IsLatheGeometry { get; set; }
            public bool is3AxesGantry { get; set; }
            public bool IsSeaGulArmPresent { get; set; }
            public bool IsDoubleSpindle { get; set; }
            public bool HasTertiaryDrillingWheels { get; set; }
            public bool HasThreeHeadsPickerArm { get; set; }
        }
    }

    internal static class MachineToolsFileNames
    {
        internal static bool s_FlushToDisk;

        extension(Machine)
        {
            /// <summary>The tools saved in the tool geometry file.</summary>
            public static ObservableCollection<Tool> ToolsCollection => ToolsManager.ToolList;

            /// <summary>Flush the tool geometry file to the disk when it is saved.</summary>
            public static bool FlushToDisk
            {
                get => MachineToolsFileNames.s_FlushToDisk;
                set => MachineToolsFileNames.s_FlushToDisk = value;
            }

            public static void SaveToolsFile() => ToolsManager.SaveToolGeometryFile();

            /// <summary>Saves the tool data of the machine (tool life counters, geometries).</summary>
            public static void Save() => ToolsManager.SaveToolGeometryFile();
        }
    }

    public partial class CncInfos
    {
        public bool HasX => IsToolOffsetXUsed;
        public bool HasY => IsToolOffsetYUsed;
        public bool HasZ => IsToolOffsetZUsed;
        public bool HasA => IsToolOffsetEUsed;
        public bool HasR => IsToolOffsetRUsed;
        public bool HasQ => IsToolOffsetTUsed;

        public bool HasAxisX => IsToolOffsetXUsed;
        public bool HasAxisY => IsToolOffsetYUsed;
        public bool HasAxisZ => IsToolOffsetZUsed;
        public bool HasAxisA => IsToolOffsetEUsed;
        public bool HasAxisB => IsToolOffsetRUsed;
        public bool HasAxisC => IsToolOffsetTUsed;

        /// <summary>Number of paths, and of correctors in a path's table.</summary>
        public int ChannelCount => CncPathInfos.Count;
        public int CorrectorCount => MaxOffset;

        /// <summary>Limits of the wear, and of a correction.</summary>
        public double WearLowerLimit => MinWearValue;
        public double WearUpperLimit => MaxWearValue;
        public double MinimumCorrection => MinWearValue;
        public double MaximumCorrection => MaxWearValue;

        /// <summary>The paths, under the name of the correction tables.</summary>
        public List<PathInfos> CorrectionTables => CncPathInfos;

        /// <summary>
        /// The tool table: one entry per corrector number, holding that number's correctors of
        /// each path (a corrector of a tool is indexed by its path).
        /// </summary>
        public List<ToolCorrectors> Tools => Enumerable.Range(0, MaxOffset).Select(n => new ToolCorrectors(CncPathInfos, n)).ToList();
    }

    public partial class PathInfos
    {
        /// <summary>The tool table of the path.</summary>
        public List<ToolGeometryInfos> Tools => CncPathToolGeometryList;

        public List<OffsetInfos> GeometryX => CncPathToolOffsetX;
        public List<OffsetInfos> GeometryY => CncPathToolOffsetY;
        public List<OffsetInfos> GeometryZ => CncPathToolOffsetZ;
        public List<OffsetInfos> GeometryA => CncPathToolOffsetE;
        public List<OffsetInfos> GeometryR => CncPathToolOffsetR;
        public List<OffsetInfos> GeometryQ => CncPathToolOffsetT;

        public List<OffsetInfos> X => CncPathToolOffsetX;
        public List<OffsetInfos> Y => CncPathToolOffsetY;
        public List<OffsetInfos> Z => CncPathToolOffsetZ;

        public List<CorrectorEntry> OffsetsX => CncPathToolOffsetX.Select(o => new CorrectorEntry(o)).ToList();
        public List<CorrectorEntry> OffsetsY => CncPathToolOffsetY.Select(o => new CorrectorEntry(o)).ToList();
        public List<CorrectorEntry> OffsetsZ => CncPathToolOffsetZ.Select(o => new CorrectorEntry(o)).ToList();
        public List<CorrectorEntry> OffsetsB => CncPathToolOffsetR.Select(o => new CorrectorEntry(o)).ToList();
        public List<CorrectorEntry> OffsetsC => CncPathToolOffsetT.Select(o => new CorrectorEntry(o)).ToList();
    }

    public partial class OffsetInfos
    {
        private double m_Sign = 1.0;

        public SingleValueData<double> Length => GeometryValue;
        public SingleValueData<double> Geometry => GeometryValue;
        public SingleValueData<double> Wear => WearValue;
        public double Factor => CorrectionFactor;

        /// <summary>Sign the corrector stores a measured value with (-1 stores it mirrored).</summary>
        public double Sign
        {
            get => m_Sign;
            set => m_Sign = value;
        }
    }

    public partial class ToolGeometryInfos
    {
        /// <summary>Information on the tool of the entry: its tool type.</summary>
        public SingleValueData<double> ToolInfo => ToolGeometryToolType;
    }

    /// <summary>The correctors of one corrector number in the offset tables of each path.</summary>
    public sealed class ToolCorrectors
    {
        private readonly List<PathInfos> m_Paths;
        private readonly int m_Index;

        public ToolCorrectors(List<PathInfos> _Paths, int _Index)
        {
            m_Paths = _Paths;
            m_Index = _Index;
        }

        public List<OffsetInfos> CorrectorsX => m_Paths.Select(p => p.CncPathToolOffsetX[m_Index]).ToList();
        public List<OffsetInfos> CorrectorsY => m_Paths.Select(p => p.CncPathToolOffsetY[m_Index]).ToList();
        public List<OffsetInfos> CorrectorsZ => m_Paths.Select(p => p.CncPathToolOffsetZ[m_Index]).ToList();
        public List<OffsetInfos> CorrectorsA => m_Paths.Select(p => p.CncPathToolOffsetE[m_Index]).ToList();
        public List<OffsetInfos> CorrectorsB => m_Paths.Select(p => p.CncPathToolOffsetR[m_Index]).ToList();
        public List<OffsetInfos> CorrectorsC => m_Paths.Select(p => p.CncPathToolOffsetT[m_Index]).ToList();
    }

    /// <summary>One corrector of a path's offset table, with the sign its wear is written with.</summary>
    public sealed class CorrectorEntry
    {
        private readonly OffsetInfos m_Offset;

        public CorrectorEntry(OffsetInfos _Offset)
        {
            m_Offset = _Offset;
        }

        public SingleValueData<double> Wear => m_Offset.WearValue;

        public double Direction => m_Offset.Sign;
    }

    /// <summary>First and second tool (and geometry) followed by the tool life, and its warning switches.</summary>
    public sealed class ToolLifeToolManager
    {
        public ToolNumberValue ToolNumber { get; } = new ToolNumberValue();
        public ToolNumberValue ToolGeometryNumber { get; } = new ToolNumberValue();
        public ToolNumberValue SecondToolNumber { get; } = new ToolNumberValue();
        public ToolNumberValue SecondToolGeometryNumber { get; } = new ToolNumberValue();

        public bool Warning1Enabled { get; set; }
        public bool Warning2Enabled { get; set; }
        public bool Warning3Enabled { get; set; }
        public bool Warning4Enabled { get; set; }
        public bool Warning5Enabled { get; set; }
        public bool Warning6Enabled { get; set; }
    }

    public sealed class ToolNumberValue
    {
        public int Value { get; set; }
    }

    /// <summary>The tool positions of the machine: those of the tool manager.</summary>
    public sealed class ToolPackages
    {
        public ToolPackages C => this;

        public IList<Position> ToolPositions => ToolsManager.Positions;
    }
}
